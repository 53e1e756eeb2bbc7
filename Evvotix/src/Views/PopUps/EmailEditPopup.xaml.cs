/*
 * Shows a popup for editing an email address, backed by a view model built from the account
 * setting service and the starting email. Each appearance creates a new completion source, and
 * disappearing completes it with the view model, so awaiting PopupClosedTask returns the edited
 * state.
 */
using Rg.Plugins.Popup.Pages;
using Evvotix.Services.Interfaces;
using Evvotix.ViewModels.PopUps;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.PopUps
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EmailEditPopup : PopupPage
    {
        TaskCompletionSource<ViewModels.PopUps.EmailEditPopupViewModel> taskCompletionSource;
        /// <summary>
        /// Read this only after the page has appeared, because the source is null until OnAppearing
        /// runs.
        /// </summary>
        public Task<Evvotix.ViewModels.PopUps.EmailEditPopupViewModel> PopupClosedTask => taskCompletionSource.Task;
        public EmailEditPopupViewModel ViewModel;
        public EmailEditPopup(IAccountSettingService _accountSetting, string email)
        {
            InitializeComponent();

            ViewModel = new EmailEditPopupViewModel(_accountSetting, email);
            BindingContext = ViewModel;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing(); 
            taskCompletionSource = new TaskCompletionSource<ViewModels.PopUps.EmailEditPopupViewModel>();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Completes the awaited task with the same view model instance the page was bound to.
            taskCompletionSource.SetResult(ViewModel);
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the back press as handled, so the back button does not close
            // the popup.
            return true;
        }



    }
}
