using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace Evvotix.Controls
{
    /// <summary>
    /// The web view the learning-object pages show their HTML in. NavigatingCommand gets every
    /// Navigating event. PauseCommand and ResumeCommand hand the page's view model two actions that
    /// pause and resume the web content through the platform renderer (Renderer).
    /// </summary>
    public class AdvancedWebView : WebView
    {
        public static readonly BindableProperty NavigatingCommandProperty =
            BindableProperty.Create(nameof(NavigatingCommand), typeof(ICommand), typeof(AdvancedWebView));

        /// <summary>
        /// TwoWay, so a binding carries the view's own action back to the view model. A binding
        /// that first writes null (the view model has no action yet) gets the view's action back.
        /// </summary>
        public static readonly BindableProperty PauseCommandProperty =
            BindableProperty.Create(nameof(PauseCommand), typeof(Action), typeof(AdvancedWebView),
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: OnPauseCommandChanged,
                defaultValueCreator: bindable => new Action(((AdvancedWebView)bindable).Pause));

        public static readonly BindableProperty ResumeCommandProperty =
            BindableProperty.Create(nameof(ResumeCommand), typeof(Action), typeof(AdvancedWebView),
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: OnResumeCommandChanged,
                defaultValueCreator: bindable => new Action(((AdvancedWebView)bindable).Resume));

        /// <summary>
        /// Set by the platform renderer once the view is disposed of, so late calls are ignored.
        /// </summary>
        public static readonly BindableProperty IsDisposedProperty =
            BindableProperty.Create(nameof(IsDisposed), typeof(bool), typeof(AdvancedWebView), false);

        public AdvancedWebView()
        {
            Navigating += (s, e) =>
            {
                // Execute runs inside the event, so a command that sets e.Cancel stops the
                // navigation.
                if (NavigatingCommand?.CanExecute(e) == true)
                    NavigatingCommand.Execute(e);
            };
        }

        public ICommand NavigatingCommand
        {
            get => (ICommand)GetValue(NavigatingCommandProperty);
            set => SetValue(NavigatingCommandProperty, value);
        }

        public Action PauseCommand
        {
            get => (Action)GetValue(PauseCommandProperty);
            set => SetValue(PauseCommandProperty, value);
        }

        public Action ResumeCommand
        {
            get => (Action)GetValue(ResumeCommandProperty);
            set => SetValue(ResumeCommandProperty, value);
        }

        public bool IsDisposed
        {
            get => (bool)GetValue(IsDisposedProperty);
            set => SetValue(IsDisposedProperty, value);
        }

        /// <summary>
        /// The platform renderer registers itself here; without one, pausing does nothing.
        /// </summary>
        public ICustomWebViewRenderer Renderer { get; set; }

        public void Pause()
        {
            if (!IsDisposed)
                Renderer?.Pause();
        }

        public void Resume()
        {
            if (!IsDisposed)
                Renderer?.Resume();
        }

        private static void OnPauseCommandChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var webView = (AdvancedWebView)bindable;
            if (newValue == null)
                webView.PauseCommand = webView.Pause;
        }

        private static void OnResumeCommandChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var webView = (AdvancedWebView)bindable;
            if (newValue == null)
                webView.ResumeCommand = webView.Resume;
        }
    }
}
