/*
 * Backs a page where the user enters a code sent by SMS to verify a mobile number, asks for
 * another SMS, or returns to the login form. Initialize stores the User passed in the navigation
 * parameters and sends an SMS straight away when the SendSMS flag is true. PinCodeViewModel holds
 * the entered code, and verification reaches the service only after that code passes its own
 * check. Each service call reports its result in a popup: a null response offers a retry, a
 * non-zero error code shows the ErrorEnum description and records a ValidationErrorViewModel, and
 * success shows a confirmation. After a successful verification the confirmation popup is given
 * NavigateCommand, which leads back to the login form.
 */
using Acr.UserDialogs;
using FFImageLoading.Forms;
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
using Evvotix.ViewModels.Data;
using Evvotix.Views.PopUps;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Evvotix.ViewModels.Pages
{
    public class VerificationMessageViewModel : ViewModelBase
    {
        #region Service
        private readonly IAuthenticationService2 AuthService;

        #endregion
        #region proparety
        /// <summary>
        /// Supplies MobileNumber for verification and UserId for resending, so Initialize has to
        /// set it before either call runs.
        /// </summary>
        private User userProfile;

        public User UserProfile
        {
            get => userProfile;

            set
            {
                if (Equals(userProfile, value))
                {
                    return;
                }

                userProfile = value;
                RaisePropertyChanged();
            }
        }


        private DelegateCommand verifyMobileCommand;

        public DelegateCommand VerifyMobileCommand
        {
            get => verifyMobileCommand;

            set
            {
                if (Equals(verifyMobileCommand, value))
                {
                    return;
                }

                verifyMobileCommand = value;
                OnPropertyChanged();
            }
        }
        private DelegateCommand resendSMSCommand;

        public DelegateCommand ResendSMSCommand
        {
            get => resendSMSCommand;

            set
            {
                if (Equals(resendSMSCommand, value))
                {
                    return;
                }

                resendSMSCommand = value;
                OnPropertyChanged();
            }
        }
        private DelegateCommand navigateCommand;

        public DelegateCommand NavigateCommand
        {
            get => navigateCommand;

            set
            {
                if (Equals(navigateCommand, value))
                {
                    return;
                }

                navigateCommand = value;
                OnPropertyChanged();
            }
        }



        /// <summary>
        /// Holds the PIN entry. Isvalid decides whether verification runs, and VerifiedCode.Value
        /// is the code that is sent.
        /// </summary>
        private PinCodeViewModel viewModel;

        public PinCodeViewModel ViewModel
        {
            get => viewModel;
            set
            {
                if (Equals(viewModel, value))
                {
                    return;
                }

                viewModel = value;
                RaisePropertyChanged();
            }
        }






        #endregion
        public VerificationMessageViewModel(INavigationService navigationService, IPageDialogService pageDialogService, IUserDialogs pageDialog, IAuthenticationService2 authService, ISettingsService settingsService, IDialogService dialogService, ILoadingPageService lodingPageService) : base(navigationService, pageDialogService, pageDialog, settingsService, dialogService, lodingPageService)
        {
            AuthService = authService;

            // All three commands observe the base class's CanNavigate, so they are disabled while
            // it is false and are re-evaluated when it raises a change.
            VerifyMobileCommand = new DelegateCommand(async () => await OnVerifyUMobileAsync()).ObservesCanExecute(() => CanNavigate);
            ResendSMSCommand = new DelegateCommand(async () => await OnResendSMSAsync()).ObservesCanExecute(() => CanNavigate);
            NavigateCommand = new DelegateCommand(async () => await NavigateHandler()).ObservesCanExecute(() => CanNavigate);
            ViewModel = new PinCodeViewModel();


        }
        /// <summary>
        /// The relative "../" URI removes the current page and then navigates to LoginFormPage.
        /// </summary>
        private async Task NavigateHandler() => await NavigationService.NavigateAsync("../LoginFormPage");
        #region Methods
        private async Task OnVerifyUMobileAsync()
        {
            // An invalid code returns quietly, and this method shows no message.
            if (ViewModel.Isvalid())
            {
                await RunSafe(VerifiyApiCall());
            }
        }
        private async Task OnResendSMSAsync()
        {
            await RunSafe(ResendSMS());
        }
        private async Task VerifiyApiCall()
        {
            var tokenSource = new CancellationTokenSource();
            // The profile's mobile number is sent here, not its UserId, together with the entered
            // code.
            var request = await AuthService.MOBILEVERIFICATION(UserProfile.MobileNumber, ViewModel.VerifiedCode.Value, tokenSource.Token);
            if (request is null)
            {
                // With a null response the popup's confirm button runs RefreshIntializing, which
                // calls the service again.
                RefreshCommand = new DelegateCommand(async () => await RefreshIntializing());
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new GeneralConfirmationPopup("حدث خطأ .. يرجي المحاولة لاحقاً", GeneralTextType.Default, "اعادة المحاولة", true, confirmCommand: RefreshCommand), false);
            }
            else if (request.ErrorCode != 0)
            {
                RefreshCommand = new DelegateCommand(async () => await RefreshIntializing());
                // The raw error code and message are kept with retry enabled, and the popup shows
                // the description of the code cast to ErrorEnum. For example, an ErrorCode of 3
                // shows the description of ErrorEnum value 3.
                ValidationError = new ValidationErrorViewModel(request.ErrorCode, request.ErrorMessage, retry: true);
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new GeneralConfirmationPopup(((ErrorEnum)request.ErrorCode).GetEnumDescription()), false);
            }
            else if (request.ErrorCode == default)
            {
                // NavigateCommand is passed as the popup's declineCommand, next to the okText
                // label.
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new GeneralConfirmationPopup("تم تفعيل الحساب بنجاح, يمكنك الان تسجيل الدخول", GeneralTextType.Default, declineCommand: NavigateCommand, okText: "حسنًا"), false);

            }
        }
        /// <summary>
        /// The retry paths call the API methods directly rather than through RunSafe.
        /// </summary>
        private async Task RefreshIntializing() => await VerifiyApiCall();

        private async Task RefreshResend() => await ResendSMS();
        private async Task ResendSMS()
        {
            var tokenSource = new CancellationTokenSource();
            // Resending is keyed by UserId, unlike verification, which is keyed by the mobile
            // number.
            var request = await AuthService.MOBILERESENDSMS(UserProfile.UserId, tokenSource.Token);
            if (request is null)
            {
                // A retry from this popup goes to RefreshResend, so it resends the SMS instead of
                // verifying.
                RefreshCommand = new DelegateCommand(async () => await RefreshResend());
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new GeneralConfirmationPopup("حدث خطأ .. يرجي المحاولة لاحقاً", GeneralTextType.Default, "اعادة المحاولة", true, confirmCommand: RefreshCommand), false);
            }
            else if (request.ErrorCode != default)
            {
                RefreshCommand = new DelegateCommand(async () => await RefreshResend());
                ValidationError = new ValidationErrorViewModel(request.ErrorCode, request.ErrorMessage, retry: true);

                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new GeneralConfirmationPopup(((ErrorEnum)request.ErrorCode).GetEnumDescription()), false);
            }
            else if (request.ErrorCode == default)
            {
                // The success popup carries no command and only confirms that the code was sent.
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new GeneralConfirmationPopup("تم إرسال الرمز السري ..... قد يستغرق بعض الوقت من فضلك انتظر"), false);
            }
        }

        #endregion
        /// <summary>
        /// This override is async void and Prism calls Initialize without awaiting it. The SMS
        /// request started here is therefore not awaited by the caller and does not pass through
        /// RunSafe.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {

            if (parameters.ContainsKey(ContentPageNames.UserProfile) || parameters.ContainsKey(ContentPageNames.UserProfile))
            {
                UserProfile = parameters.GetValue<User>(ContentPageNames.UserProfile);
                // SendSMS must be present and true. If the flag is absent or false, no SMS is sent
                // until the user taps resend.
                if (parameters.ContainsKey(ContentPageNames.SendSMS) && parameters.GetValue<bool>(ContentPageNames.SendSMS))
                {
                    await ResendSMS();

                }

            }
        }

    }
}
