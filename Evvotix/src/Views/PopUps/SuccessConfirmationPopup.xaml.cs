/*
 * Shows a popup page with a main title and a secondary title, each with its own text, span text,
 * icon and colors, plus an optional command. All of these are passed to the constructor and stored
 * in bindable properties. Each property wrapper ignores a value equal to the current one;
 * otherwise it stores the value and raises a change notification. CloseMenu, an event handler,
 * pops the topmost popup from the popup navigation stack. OnAppearing creates a fresh completion
 * source and OnDisappearing completes it, so callers can await PopupClosedTask to learn when the
 * popup has left the screen.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Services;
using Rg.Plugins.Popup.Pages;

namespace Evvotix.Views.PopUps {
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class SuccessConfirmationPopup : PopupPage {

        /// <summary>
        /// A new instance is created each time the page appears and is completed when it
        /// disappears; the field is null before the first OnAppearing.
        /// </summary>
        TaskCompletionSource<bool> taskCompletionSource;
        /// <summary>
        /// Read this only after the popup has appeared, because it dereferences the completion
        /// source. Awaiting it then resumes once OnDisappearing sets the result to true.
        /// </summary>
        public Task PopupClosedTask { get { return taskCompletionSource.Task; } }

        /// <summary>
        /// Every property registered here uses two-way binding; string properties default to an
        /// empty string, icons to null and colors to black.
        /// </summary>
        public static readonly BindableProperty MainTitleProperty =
            BindableProperty.Create("MainTitle", typeof(string),
        typeof(SuccessConfirmationPopup), string.Empty, BindingMode.TwoWay);
        public static readonly BindableProperty MainTitleSpanProperty =
            BindableProperty.Create("MainTitleSpan", typeof(string),
        typeof(SuccessConfirmationPopup), string.Empty, BindingMode.TwoWay);
        public static readonly BindableProperty MainTitleIconProperty =
            BindableProperty.Create("MainTitleIcon", typeof(ImageSource),
        typeof(SuccessConfirmationPopup), null, BindingMode.TwoWay);
        public static readonly BindableProperty MainTitleColorProperty =
            BindableProperty.Create("MainTitleColor", typeof(Color),
        typeof(SuccessConfirmationPopup), Color.Black, BindingMode.TwoWay);

        public static readonly BindableProperty SecondaryTitleProperty =
            BindableProperty.Create("SecondaryTitle", typeof(string),
        typeof(SuccessConfirmationPopup), string.Empty, BindingMode.TwoWay);
        public static readonly BindableProperty SecondaryTitleIconProperty =
            BindableProperty.Create("SecondaryTitleIcon", typeof(ImageSource),
        typeof(SuccessConfirmationPopup), null, BindingMode.TwoWay);
        public static readonly BindableProperty SecondaryTitleColorProperty =
            BindableProperty.Create("SecondaryTitleColor", typeof(Color),
        typeof(SuccessConfirmationPopup), Color.Black, BindingMode.TwoWay);
        public static readonly BindableProperty SecondaryTitleSpanProperty =
            BindableProperty.Create("SecondaryTitleSpan", typeof(string),
        typeof(SuccessConfirmationPopup), string.Empty, BindingMode.TwoWay);
        public static readonly BindableProperty SecondaryTitleSpanColorProperty =
            BindableProperty.Create("SecondaryTitleSpanColor", typeof(Color),
        typeof(SuccessConfirmationPopup), Color.Black, BindingMode.TwoWay);

        /// <summary>
        /// Registered with nameof(Command) rather than a string literal; either form yields the
        /// same name as the wrapper property.
        /// </summary>
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand),
        typeof(SuccessConfirmationPopup), null, BindingMode.TwoWay);

        public string MainTitle {
            get => (string)GetValue(MainTitleProperty);
            set {
                // Ordinal comparison means text that differs only in case counts as a change. An
                // equal value returns without storing or notifying, which keeps repeated
                // assignments from raising extra notifications.
                if (string.Equals(MainTitle, value, StringComparison.Ordinal))
                        return;

                SetValue(MainTitleProperty, value);
                OnPropertyChanged(nameof(MainTitle));
            }
        }

        public string MainTitleSpan {
            get => (string)GetValue(MainTitleSpanProperty);
            set {
                if (string.Equals(MainTitleSpan, value, StringComparison.Ordinal))
                    return;

                SetValue(MainTitleSpanProperty, value);
                OnPropertyChanged(nameof(MainTitleSpan));
            }
        }

        public ImageSource MainTitleIcon {
            get => (ImageSource)GetValue(MainTitleIconProperty);
            set {
                // object.Equals treats two nulls as equal and otherwise defers to the
                // ImageSource's own Equals, so assigning the same instance again is skipped.
                if (object.Equals(MainTitleIcon, value))
                    return;

                SetValue(MainTitleIconProperty, value);
                OnPropertyChanged(nameof(MainTitleIcon));
            }
        }

        public Color MainTitleColor {
            get => (Color)GetValue(MainTitleColorProperty);
            set {
                // Color is a struct compared by value, so assigning an identical color, such as
                // black when black is already stored, does nothing.
                if (MainTitleColor == value)
                    return;

                SetValue(MainTitleColorProperty, value);
                OnPropertyChanged(nameof(MainTitleColor));
            }
        }

        public string SecondaryTitle {
            get => (string)GetValue(SecondaryTitleProperty);
            set {
                if (string.Equals(SecondaryTitle, value, StringComparison.Ordinal))
                    return;

                SetValue(SecondaryTitleProperty, value);
                OnPropertyChanged(nameof(SecondaryTitle));
            }
        }

        public ImageSource SecondaryTitleIcon {
            get => (ImageSource)GetValue(SecondaryTitleIconProperty);
            set {
                if (object.Equals(SecondaryTitleIcon, value))
                    return;

                SetValue(SecondaryTitleIconProperty, value);
                OnPropertyChanged(nameof(SecondaryTitleIcon));
            }
        }

        public Color SecondaryTitleColor {
            get => (Color)GetValue(SecondaryTitleColorProperty);
            set {
                if (SecondaryTitleColor == value)
                    return;

                SetValue(SecondaryTitleColorProperty, value);
                OnPropertyChanged(nameof(SecondaryTitleColor));
            }
        }

        public string SecondaryTitleSpan {
            get => (string)GetValue(SecondaryTitleSpanProperty);
            set {
                if (string.Equals(SecondaryTitleSpan, value, StringComparison.Ordinal))
                    return;

                SetValue(SecondaryTitleSpanProperty, value);
                OnPropertyChanged(nameof(SecondaryTitleSpan));
            }
        }

        public Color SecondaryTitleSpanColor {
            get => (Color)GetValue(SecondaryTitleSpanColorProperty);
            set {
                if (SecondaryTitleSpanColor == value)
                        return;

                SetValue(SecondaryTitleSpanColorProperty, value);
                OnPropertyChanged(nameof(SecondaryTitleSpanColor));
            }
        }

        public ICommand Command {
            get => (ICommand)GetValue(CommandProperty);
            set {
                // Same early return as the other wrappers; assigning null while the stored command
                // is already null returns immediately.
                if (object.Equals(Command, value))
                        return;

                SetValue(CommandProperty, value);
                OnPropertyChanged(nameof(Command));
            }
        }

        public SuccessConfirmationPopup(string mainTitle, string mainTitleSpan, ImageSource mainTitleIcon, Color mainTitleColor,
                                        string secondaryTitle, ImageSource secondaryTitleIcon, Color secondaryTitleColor, string secondaryTitleSpan, Color secondaryTitleSpanColor,
                                        ICommand copyCommand)
        {
            // Each assignment goes through its wrapper setter. A value equal to the registered
            // default, for example an empty string or black, is therefore not written and raises
            // no notification.
            MainTitle = mainTitle;
            MainTitleSpan = mainTitleSpan;
            MainTitleIcon = mainTitleIcon;
            MainTitleColor = mainTitleColor;
            
            SecondaryTitle = secondaryTitle;
            SecondaryTitleIcon = secondaryTitleIcon;
            SecondaryTitleColor = secondaryTitleColor;
            SecondaryTitleSpan = secondaryTitleSpan;
            SecondaryTitleSpanColor = secondaryTitleSpanColor;

            // A null copyCommand leaves Command at null, which equals its default, so the setter
            // returns early.
            Command = copyCommand != null ? copyCommand : null;
            // Runs after the properties are set, so the XAML-built content is created with these
            // values already stored on the page.
            InitializeComponent();
        }

        private async void CloseMenu(object sender, EventArgs e) {
            // PopAsync is called only when at least one popup is on the stack. It removes the
            // topmost popup, whichever page that is.
            if (PopupNavigation.Instance.PopupStack.Count > 0) {
                await PopupNavigation.Instance.PopAsync();
            }
        }

        protected override void OnAppearing() {
            base.OnAppearing();
            // A new source for each appearance lets PopupClosedTask complete separately for each
            // showing of the page.
            taskCompletionSource = new TaskCompletionSource<bool>();
        }

        protected override void OnDisappearing() {
            base.OnDisappearing();
            // Completes the task returned by PopupClosedTask, releasing any awaiting caller. This
            // relies on OnAppearing having already run to create the source.
            taskCompletionSource.SetResult(true);
        }
    }
}
