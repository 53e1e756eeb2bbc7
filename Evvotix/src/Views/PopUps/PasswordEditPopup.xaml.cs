/*
 * Shows a password-editing popup bound to its own view model, and lets a caller await that view
 * model once the popup disappears; each appearance creates a fresh completion source, which
 * disappearing completes.
 */
using Rg.Plugins.Popup.Pages;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Evvotix.ViewModels.PopUps;
using Rg.Plugins.Popup.Services;
using Evvotix.Services.Interfaces;

namespace Evvotix.Views.PopUps
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PasswordEditPopup : PopupPage
    {
        TaskCompletionSource<PasswordEditPopupViewModel> taskCompletionSource;

        public PasswordEditPopupViewModel ViewModel;
        public PasswordEditPopup(IAccountSettingService _accountSetting,string email)
        {
            InitializeComponent();

            ViewModel = new PasswordEditPopupViewModel(_accountSetting,email);
            BindingContext = ViewModel;
        }
        /// <summary>
        /// Pops only when the popup stack is non-empty; being async void, it cannot be awaited by
        /// its caller.
        /// </summary>
        async void ClosePopupHandler()
        {
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                await PopupNavigation.Instance.PopAsync();
            }
        }

        /// <summary>
        /// Valid only after OnAppearing has run; before then the source field is null.
        /// </summary>
        public Task<PasswordEditPopupViewModel> PopupClosedTask => taskCompletionSource.Task;

        protected override void OnAppearing()
        {
            base.OnAppearing();
            taskCompletionSource = new TaskCompletionSource<PasswordEditPopupViewModel>();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Completes the task exposed by PopupClosedTask, handing the caller the view model's
            // state after the popup closes.
            taskCompletionSource.SetResult(ViewModel);
        }
    }
}
