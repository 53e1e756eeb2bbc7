/*
 * Backs a page that lets the user request the verification email again or go back to the login
 * form. Initialize reads the User passed in the navigation parameters and keeps its UserId.
 * OnResendEmailAsync later sends that UserId to the authentication service, so a resend depends on
 * the parameter having been supplied. The outcome is shown in a popup, and on failure the popup
 * offers a retry that runs the same request again.
 */
using Acr.UserDialogs;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Evvotix.Constant;
using Evvotix.DTO;
using Evvotix.Models;
using Evvotix.Models.Enums;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Authentication;
using Evvotix.Views.PopUps;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace Evvotix.ViewModels.Pages
{
    public class VerificationEmailPageViewModel : ViewModelBase
    {
        private readonly IAuthenticationService2 AuthService;
        /// <summary>
        /// Set only in Initialize, from the User in the navigation parameters, and left unset when
        /// that parameter is absent.
        /// </summary>
        private string UserId;
        private ICommand resendEmailCommand;

        public ICommand ResendEmailCommand
        {
            get => resendEmailCommand;

            set
            {
                if (Equals(resendEmailCommand, value))
                {
                    return;
                }

                resendEmailCommand = value;
                OnPropertyChanged();
            }
        }
        private ICommand backToLoginCommand;

        public ICommand BackToLoginCommand
        {
            get => backToLoginCommand;

            set
            {
                if (Equals(backToLoginCommand, value))
                {
                    return;
                }

                backToLoginCommand = value;
                OnPropertyChanged();
            }
        }
        private bool resendSuccess;

        /// <summary>
        /// Cleared at the start of every resend attempt.
        /// </summary>
        public bool ResendSuccess
        {
            get => resendSuccess;

            set
            {
                if (resendSuccess == value)
                {
                    return;
                }

                resendSuccess = value;
                RaisePropertyChanged();
            }
        }
        public VerificationEmailPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService, IUserDialogs pageDialog, IAuthenticationService2 authService, ISettingsService settingsService, IDialogService dialogService, ILoadingPageService lodingPageService) : base(navigationService, pageDialogService, pageDialog, settingsService, dialogService, lodingPageService)
        {
            AuthService = authService;

            #region Commands
            // The resend task runs inside the base class's RunSafe helper.
            ResendEmailCommand = new Command(async () => await RunSafe(OnResendEmailAsync()));
            // Prism URI navigation that starts from a NavigationPage and ends on LoginFormPage.
            BackToLoginCommand = new Command(async () => await NavigationService.NavigateAsync("NavigationPage/../LandingPage/LoginFormPage"));
            #endregion
        }
        #region Methods
        private async Task OnResendEmailAsync()
        {
            ResendSuccess = false;
            var tokenSource = new CancellationTokenSource();
            var request = await AuthService.RESENDEMAILVERIFICATION(UserId, tokenSource.Token);
            // A null response and a non-default ErrorCode are both treated as a failed resend.
            if (request is null || request.ErrorCode != default)
            {
                // RefreshCommand from the base class is rebuilt on each failure and given to the
                // popup as its confirm command, so a retry runs this method again and can push
                // another popup if it fails again.
                RefreshCommand = new DelegateCommand(async () => await RefreshIntializing());
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new GeneralConfirmationPopup("حدث خطأ .. يرجي المحاولة لاحقاً", GeneralTextType.Default, "اعادة المحاولة", true, confirmCommand: RefreshCommand), false);
            }
            else if (request.ErrorCode == default)
            {
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new GeneralConfirmationPopup("تم إرسال رابط تفعيل الي بريدك الإلكتروني"), false);
            }
        }
        /// <summary>
        /// The retry path calls OnResendEmailAsync directly rather than through RunSafe.
        /// </summary>
        private async Task RefreshIntializing() => await OnResendEmailAsync();
        #endregion
        public override void Initialize(INavigationParameters parameters)
        {
            // The User is read only when the UserProfile key is present, and only its UserId is
            // kept.
            if (parameters.ContainsKey(ContentPageNames.UserProfile) || parameters.ContainsKey(ContentPageNames.UserProfile))
            {
                var _userProfile = parameters.GetValue<User>(ContentPageNames.UserProfile);
                UserId = _userProfile.UserId;

            }
        }
    }
}
