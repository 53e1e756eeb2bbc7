using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace Evvotix.Views.PopUps
{
    public partial class LockedLOPopup : PopupPage
    {
        public static readonly BindableProperty ConfirmCommandProperty = BindableProperty.Create(nameof(ConfirmCommand), typeof(ICommand), typeof(LockedLOPopup));
        public static readonly BindableProperty DeclineCommandProperty = BindableProperty.Create(nameof(DeclineCommand), typeof(ICommand), typeof(LockedLOPopup));
        public static readonly BindableProperty ClosePopupCommandProperty = BindableProperty.Create(nameof(ClosePopupCommand), typeof(ICommand), typeof(LockedLOPopup));
        public ICommand ConfirmCommand
        {
            get => (ICommand)GetValue(ConfirmCommandProperty);
            set
            {
                // Skips the extra change notification when the same command is assigned again.
                if (object.Equals(ConfirmCommand, value))
                    return;
                SetValue(ConfirmCommandProperty, value);
                OnPropertyChanged();
            }
        }
        public ICommand DeclineCommand
        {
            get => (ICommand)GetValue(DeclineCommandProperty);
            set
            {
                if (object.Equals(DeclineCommand, value))
                    return;
                SetValue(DeclineCommandProperty, value);
                OnPropertyChanged();
            }
        }
        public ICommand ClosePopupCommand
        {
            get => (ICommand)GetValue(ClosePopupCommandProperty);
            set
            {
                if (object.Equals(ClosePopupCommand, value))
                    return;
                SetValue(ClosePopupCommandProperty, value);
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// The caller's commands are captured and wrapped, so the popup is always popped before
        /// they run. A null argument makes the button only close the popup.
        /// </summary>
        public LockedLOPopup(ICommand confirmCommand = null, ICommand declineCommand = null)
        {
            InitializeComponent();
            ConfirmCommand = new Command(() => ConfirmHandler(confirmCommand));
            DeclineCommand = new Command(() => DeclineHandler(declineCommand));
            ClosePopupCommand = new Command(() => ClosePopupHandler());
        }
        private async void ConfirmHandler(ICommand command)
        {
            // PopAsync removes whatever popup is on top of the stack, which is not necessarily
            // this page. The count check skips the pop when no popup is shown.
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                // This is awaited so the caller's command runs only after the popup has been
                // dismissed.
                await PopupNavigation.Instance.PopAsync();
            }
            if (command != null)
                Execute(command);
        }
        private async void DeclineHandler(ICommand command)
        {
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                await PopupNavigation.Instance.PopAsync();
            }
            if (command != null)
                Execute(command);
        }
        private async void ClosePopupHandler()
        {
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                await PopupNavigation.Instance.PopAsync();
            }
        }
        /// <summary>
        /// Tap handler for the dimmed backdrop, wired in XAML.
        /// </summary>
        private async void CloseMenu(object sender, EventArgs e)
        {
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                await PopupNavigation.Instance.PopAsync();
            }
        }
        /// <summary>
        /// The parameter is always null. If CanExecute returns false, the command is silently
        /// skipped.
        /// </summary>
        public static void Execute(ICommand command)
        {
            if (command == null)
                return;
            if (command.CanExecute(null))
                command.Execute(null);
        }
    }
}
