/*
 * Completes a password reset. The page opens with the email or mobile number passed from the
 * previous step, and the user enters the verification code and a new password into
 * ResetForgetPasswordViewModel. ResetPasswordCommand then sends these to IAccountSettingService. A
 * zero ErrorCode shows a confirmation alert and returns to LoginFormPage, while any other code is
 * shown through ValidationError. Unlike the login commands, the reset command is not tied to
 * CanNavigate.
 */
using Acr.UserDialogs;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Evvotix.DTO;
using Evvotix.Models;
using Evvotix.Services.Interfaces;
using Evvotix.ViewModels.Data;
using System;
using System.Threading.Tasks;

namespace Evvotix.ViewModels.Pages
{
    public class ResetPasswordPageViewModel : ViewModelBase
    {
        private ForgetPasswordModel _ForgetPasswordModel;
        public ForgetPasswordModel forgetPasswordModel
        {
            get => _ForgetPasswordModel;
            set
            {
                if (object.Equals(_ForgetPasswordModel, value)) return;
                SetProperty(ref _ForgetPasswordModel, value);
            }
        }
        #region Services
        private IAccountSettingService accountSettingService;
        private IAccountSettingService _accountSettingService { get => accountSettingService; set { if (object.Equals(accountSettingService, value)) return; accountSettingService = value; OnPropertyChanged(); } }
        #endregion
    
        private ResetPasswordModel _resetPasswordModel = new ResetPasswordModel();
        public ResetPasswordModel resetPasswordModel
        {
            get => _resetPasswordModel;
            set
            {
                if (object.Equals(_resetPasswordModel, value)) return;
                SetProperty(ref _resetPasswordModel, value);
            }
        }

        private ResetForgetPasswordViewModel viewModel;
        public ResetForgetPasswordViewModel ViewModel { get => viewModel; set { if (object.Equals(viewModel, value)) return; SetProperty(ref viewModel, value); } }


        #region AskCommand
        private DelegateCommand resetPasswordCommand;
        public DelegateCommand ResetPasswordCommand { get => resetPasswordCommand; set { if (object.Equals(resetPasswordCommand, value)) return; resetPasswordCommand = value; OnPropertyChanged(); } }
        #endregion
        public ResetPasswordPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService, IUserDialogs pageDialog, ISettingsService settingsService,
             IDialogService dialogService,ILoadingPageService loadingdialogService
            , IAccountSettingService accountSettingService) :
            base(navigationService, pageDialogService, pageDialog, settingsService,dialogService,loadingdialogService)
        {
            _accountSettingService = accountSettingService;

            ResetPasswordCommand = new DelegateCommand(async () =>
            {
              await   RunSafe(ResetPasswordHandler());
            });
            // ViewModel must exist before Initialize runs, because Initialize writes the incoming
            // email and mobile number into it.
            ViewModel = new ResetForgetPasswordViewModel();
        }
        #region Command Handlers
      
        private async Task ResetPasswordHandler()
        {  
                // Isvalid gates the call, so nothing is sent when the form fails its checks.
                if (ViewModel.Isvalid())
                {
                  await  RunSafe(ResetPassword());
                }
        }
        #endregion
        private async Task ResetPassword()
        {
            // Both the email and the mobile number are sent, and either may be empty depending on
            // which parameter Initialize received. The new password is sent as the output of
            // HashedPassword.
            var res= await _accountSettingService.ResetPassword(ViewModel.Email.Value, ViewModel.MobileNumber.Value, ViewModel.VerifiedCode.Value,
                ViewModel.HashedPassword());

            if(res.ErrorCode==0)
            {
                await DialogService.DisplayAlertAsync("", "تم تغيير كلمة المرور بنجاح" , "حسنًا");
                await NavigationService.NavigateAsync("NavigationPage/../LoginFormPage");
            }
            if (res.ErrorCode != 0)
            {
                ValidationError = new ValidationErrorViewModel(res.ErrorCode, res.ErrorMessage, true);
            }
        }  

        
        public override void Initialize(INavigationParameters parameters)
        {
            if (parameters.ContainsKey("Email"))
            {
                var email = parameters.GetValue<string>("Email");

                // A missing key leaves the field unchanged, while a null or empty value is stored
                // as string.Empty.
                ViewModel.Email.Value = string.IsNullOrEmpty(email) ? string.Empty : email;

            }
            if (parameters.ContainsKey("MobileNumber"))
            {
                var MobileNumber = parameters.GetValue<string>("MobileNumber");

                ViewModel.MobileNumber.Value = string.IsNullOrEmpty(MobileNumber) ? string.Empty : MobileNumber;

            }
        }




    }
}
