/*
 * Extends the Xamarin.Forms WebView with bindable navigation commands and a bindable
 * CookieContainer. The constructor subscribes to the view's own Navigated and Navigating events
 * and passes each event's args to the matching command, so a view model can react to navigation
 * through bindings. Each instance starts with its own empty CookieContainer.
 */
using System;
using System.Net;
using Xamarin.Forms;

namespace Evvotix.Controls
{
    public class CookieWebView : WebView
    {
        public static readonly BindableProperty NavigatedCommandProperty = BindableProperty.Create(
            propertyName: "NavigatedCommand",
            returnType: typeof(System.Windows.Input.ICommand),
            declaringType: typeof(AdvancedWebView),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty NavigatingCommandProperty = BindableProperty.Create(
            propertyName: "NavigatingCommand",
            returnType: typeof(System.Windows.Input.ICommand),
            declaringType: typeof(AdvancedWebView),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty CookiesProperty = BindableProperty.Create(
            propertyName: "Cookies",
            returnType: typeof(CookieContainer),
            declaringType: typeof(CookieWebView),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay);

        public CookieContainer Cookies
        {
            get => (CookieContainer)GetValue(CookiesProperty);
            set
            {
                // object.Equals handles null on either side, so assigning the same container again
                // returns early and raises no change notification.
                if (object.Equals(Cookies, value))
                    return;
                SetValue(CookiesProperty, value);
                OnPropertyChanged(nameof(Cookies));
            }
        }

        public CookieWebView()
        {
            this.Navigated += (s, e) =>
            {
                // The null-conditional call with == true treats a missing command as false, so an
                // unbound command is skipped; the same event args go to both CanExecute and
                // Execute.
                if (this.NavigatedCommand?.CanExecute(e) == true)
                    this.NavigatedCommand.Execute(e);
            };

            this.Navigating += (s, e) =>
            {
                if (this.NavigatingCommand?.CanExecute(e) == true)
                    this.NavigatingCommand.Execute(e);
            };
            // The default is null, so the equality guard passes and this new container is stored.
            this.Cookies = new CookieContainer();
        }

        public System.Windows.Input.ICommand NavigatedCommand
        {
            get => (System.Windows.Input.ICommand)GetValue(NavigatedCommandProperty);
            set
            {
                if (object.Equals(NavigatedCommand, value))
                    return;
                SetValue(NavigatedCommandProperty, value);
                OnPropertyChanged(nameof(NavigatedCommand));
            }
        }

        public System.Windows.Input.ICommand NavigatingCommand
        {
            get => (System.Windows.Input.ICommand)GetValue(NavigatingCommandProperty);
            set
            {
                if (object.Equals(NavigatingCommand, value))
                    return;
                SetValue(NavigatingCommandProperty, value);
                OnPropertyChanged(nameof(NavigatingCommand));
            }
        }
    }
}
