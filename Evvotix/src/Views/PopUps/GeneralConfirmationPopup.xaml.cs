/*
 * Provides a reusable confirmation popup for Rg.Plugins.Popup. Its texts, visibility flags,
 * colour, text type and commands are bindable properties that the XAML binds to. The parameterized
 * constructor fills these properties from its arguments. It wraps the caller's confirm and decline
 * commands so that pressing either button first pops the topmost popup and then runs the caller's
 * command, while the close command only pops. Each time the page appears, a new
 * TaskCompletionSource is created, and it completes when the page disappears, so a caller can push
 * the popup and await PopupClosedTask to learn when it was dismissed.
 */
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.PopUps
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GeneralConfirmationPopup : PopupPage
    {
        /// <summary>
        /// Leaves every bindable property at its registered default and all three commands null, so
        /// buttons bound to those commands do nothing.
        /// </summary>
        public GeneralConfirmationPopup()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Created in OnAppearing and completed in OnDisappearing; it stays null until the page has
        /// appeared once.
        /// </summary>
        TaskCompletionSource<bool> taskCompletionSource;
        /// <summary>
        /// Read this only after the popup has appeared, because before that the field is null and
        /// the getter throws NullReferenceException. After a later appearance it returns the new,
        /// pending task rather than the finished one.
        /// </summary>
        public Task PopupClosedTask => taskCompletionSource.Task;

        /// <summary>
        /// Registered as one-way with an empty-string default, so the constructor's null argument
        /// replaces that default with null.
        /// </summary>
        public static readonly BindableProperty MainTitleProperty =
        BindableProperty.Create("MainTitle", typeof(string), typeof(GeneralConfirmationPopup), string.Empty, BindingMode.OneWay,
                                 null, null, null, null);
        public string MainTitle
        {
            get
            {
                return (string)GetValue(MainTitleProperty);
            }
            set
            {
                // Returns early when the value is unchanged, which skips SetValue and the extra
                // change notification; every property setter below uses the same guard.
                if (this.MainTitle == value) return;
                SetValue(MainTitleProperty, value);
                OnPropertyChanged("MainTitle");
            }
        }

        public static readonly BindableProperty SecondTitleProperty =
        BindableProperty.Create("SecondTitle", typeof(string), typeof(GeneralConfirmationPopup), string.Empty, BindingMode.OneWay,
                                 null, null, null, null);
        public string SecondTitle
        {
            get
            {
                return (string)GetValue(SecondTitleProperty);
            }
            set
            {
                if (this.SecondTitle == value) return;
                SetValue(SecondTitleProperty, value);
                OnPropertyChanged("SecondTitle");
            }
        }

        public static readonly BindableProperty SecondTitleColorProperty =
        BindableProperty.Create("SecondTitleColor", typeof(Color), typeof(GeneralConfirmationPopup), Color.Default, BindingMode.OneWay,
                                 null, null, null, null);
        public Color SecondTitleColor
        {
            get
            {
                return (Color)GetValue(SecondTitleColorProperty);
            }
            set
            {
                if (this.SecondTitleColor == value) return;
                SetValue(SecondTitleColorProperty, value);
                OnPropertyChanged("SecondTitleColor");
            }
        }

        public static readonly BindableProperty ConfirmTextProperty =
        BindableProperty.Create("ConfirmText", typeof(string), typeof(GeneralConfirmationPopup), string.Empty, BindingMode.OneWay,
                                 null, null, null, null);
        public string ConfirmText
        {
            get
            {
                return (string)GetValue(ConfirmTextProperty);
            }
            set
            {
                if (this.ConfirmText == value) return;
                SetValue(ConfirmTextProperty, value);
                OnPropertyChanged("ConfirmText");
            }
        }

        public static readonly BindableProperty ShowConfirmTextProperty =
        BindableProperty.Create("ShowConfirmText", typeof(bool), typeof(GeneralConfirmationPopup), false, BindingMode.OneWay,
                                 null, null, null, null);
        public bool ShowConfirmText
        {
            get
            {
                return (bool)GetValue(ShowConfirmTextProperty);
            }
            set
            {
                if (this.ShowConfirmText == value) return;
                SetValue(ShowConfirmTextProperty, value);
                OnPropertyChanged("ShowConfirmText");
            }
        }

        public static readonly BindableProperty DeclineTextProperty =
        BindableProperty.Create("DeclineText", typeof(string), typeof(GeneralConfirmationPopup), string.Empty, BindingMode.OneWay,
                                 null, null, null, null);
        public string DeclineText
        {
            get
            {
                return (string)GetValue(DeclineTextProperty);
            }
            set
            {
                if (this.DeclineText == value) return;
                SetValue(DeclineTextProperty, value);
                OnPropertyChanged("DeclineText");
            }
        }

        public static readonly BindableProperty OkTextProperty =
        BindableProperty.Create("OkText", typeof(string), typeof(GeneralConfirmationPopup), string.Empty, BindingMode.OneWay,
                                 null, null, null, null);
        public string OkText
        {
            get
            {
                return (string)GetValue(OkTextProperty);
            }
            set
            {
                if (this.OkText == value) return;
                SetValue(OkTextProperty, value);
                OnPropertyChanged("OkText");
            }
        }

        public static readonly BindableProperty ShowDeclineProperty =
        BindableProperty.Create("ShowDecline", typeof(bool), typeof(GeneralConfirmationPopup), false, BindingMode.OneWay,
                                 null, null, null, null);
        public bool ShowDecline
        {
            get
            {
                return (bool)GetValue(ShowDeclineProperty);
            }
            set
            {
                if (this.ShowDecline == value) return;
                SetValue(ShowDeclineProperty, value);
                OnPropertyChanged("ShowDecline");
            }
        }

        /// <summary>
        /// The registered default matches the constructor's default argument, so both constructors
        /// start from GeneralTextType.Default unless told otherwise.
        /// </summary>
        public static readonly BindableProperty TextTypeProperty =
        BindableProperty.Create("TextType", typeof(Models.Enums.GeneralTextType), typeof(GeneralConfirmationPopup), Models.Enums.GeneralTextType.Default, BindingMode.OneWay,
                                 null, null, null, null);
        public Models.Enums.GeneralTextType TextType
        {
            get
            {
                return (Models.Enums.GeneralTextType)GetValue(TextTypeProperty);
            }
            set
            {
                if (this.TextType == value) return;
                SetValue(TextTypeProperty, value);
                OnPropertyChanged("TextType");
            }
        }

        public static readonly BindableProperty ConfirmCommandProperty =
        BindableProperty.Create("ConfirmCommand", typeof(ICommand), typeof(GeneralConfirmationPopup), null, BindingMode.OneWay,
                                 null, null, null, null);
        public ICommand ConfirmCommand
        {
            get
            {
                return (ICommand)GetValue(ConfirmCommandProperty);
            }
            set
            {
                // Command does not override Equals, so this compares references and any new
                // Command instance replaces the old one.
                if (Equals(this.ConfirmCommand, value)) return;
                SetValue(ConfirmCommandProperty, value);
                OnPropertyChanged("ConfirmCommand");
            }
        }

        public static readonly BindableProperty DeclineCommandProperty =
        BindableProperty.Create("ConfirmCommand", typeof(ICommand), typeof(GeneralConfirmationPopup), null, BindingMode.OneWay,
                                 null, null, null, null);
        public ICommand DeclineCommand
        {
            get
            {
                return (ICommand)GetValue(DeclineCommandProperty);
            }
            set
            {
                if (Equals(this.DeclineCommand, value)) return;
                SetValue(DeclineCommandProperty, value);
                OnPropertyChanged("DeclineCommand");
            }
        }

        /// <summary>
        /// Runs the command with a null parameter only when it is non-null and CanExecute(null)
        /// returns true; otherwise the call is a silent no-op.
        /// </summary>
        public static void Execute(ICommand command)
        {
            if (command == null)
                return;
            if (command.CanExecute(null))
                command.Execute(null);
        }

        public static readonly BindableProperty ClosePopupCommandProperty =
        BindableProperty.Create("ClosePopupCommand", typeof(ICommand), typeof(GeneralConfirmationPopup), null, BindingMode.OneWay,
                                 null, null, null, null);
        public ICommand ClosePopupCommand
        {
            get
            {
                return (ICommand)GetValue(ClosePopupCommandProperty);
            }
            set
            {
                if (Equals(this.ClosePopupCommand, value)) return;
                SetValue(ClosePopupCommandProperty, value);
                OnPropertyChanged("ClosePopupCommand");
            }
        }

        /// <summary>
        /// The properties are assigned before InitializeComponent, so the views created from XAML
        /// see the final values from the start. The commands passed in are never stored directly;
        /// only the wrappers built below are exposed.
        /// </summary>
        public GeneralConfirmationPopup(string maintext = null,
                                   Models.Enums.GeneralTextType generalTextType = Models.Enums.GeneralTextType.Default,
                                   string confirmText = null, bool showConfirmtext = false,
                                   string declineText = null, bool showDeclinetext = false,
            ICommand confirmCommand = null, ICommand declineCommand = null,
            string secondtext = null,
            Color? secondtextcolor = null,
            string okText = "حسناً")
        {
            MainTitle = maintext;
            SecondTitle = secondtext;
            // A null argument gives Color.Black, not the bindable default Color.Default; passing
            // Color.Red keeps red.
            SecondTitleColor = !secondtextcolor.HasValue ? Color.Black : secondtextcolor.Value;
            TextType = generalTextType;
            ConfirmText = confirmText;
            ShowConfirmText = showConfirmtext;
            DeclineText = declineText;
            ShowDecline = showDeclinetext;
            OkText = okText;
            // The lambda captures the caller's command, so ConfirmCommand is never null even when
            // confirmCommand is null; tapping confirm then only closes the popup.
            this.ConfirmCommand = new Command(() => ConfirmHandler(confirmCommand));
            this.DeclineCommand = new Command(() => DeclineHandler(declineCommand));
            this.ClosePopupCommand = new Command(() => ClosePopupHandler());
            InitializeComponent();
        }

        /// <summary>
        /// Because this is async void, the Command that invokes it gets no task, and an exception
        /// from PopAsync or the caller's command does not reach it. The pop is awaited before the
        /// command runs, so a popup that the command pushes is not the one removed. PopAsync
        /// removes the topmost popup, which is this page only while it sits on top of the stack.
        /// </summary>
        private async void ConfirmHandler(ICommand command)
        {
            // With an empty stack nothing is popped, but the caller's command still runs.
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                await PopupNavigation.Instance.PopAsync(true);
            }
            if (command != null)
                Execute(command);
        }

        /// <summary>
        /// Follows the same pop-then-execute sequence as ConfirmHandler, using the decline command.
        /// </summary>
        private async void DeclineHandler(ICommand command)
        {
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                await PopupNavigation.Instance.PopAsync(true);
            }
            if (command != null)
                Execute(command);
        }

        /// <summary>
        /// Only pops the topmost popup and runs no caller command, so closing this way is
        /// distinguishable only by which command the view invoked.
        /// </summary>
        private async void ClosePopupHandler()
        {
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                await PopupNavigation.Instance.PopAsync(true);
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // A fresh source on every appearance gives each showing its own task and lets
            // OnDisappearing call SetResult once per showing without hitting an already completed
            // source.
            taskCompletionSource = new TaskCompletionSource<bool>();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Always completes with true, whichever of confirm, decline or close dismissed the
            // popup, so the awaited task signals only that the popup closed, not which choice was
            // made.
            taskCompletionSource.SetResult(true);
        }
    }
}
