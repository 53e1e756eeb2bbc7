/*
 * Backs a forgot-password page: a command checks the bound email and mobile number, asks the
 * account setting service to start a reset, and either moves on to the reset page or shows the
 * returned error. ForgetPasswordHandler validates and hands ForgetPassword to the base class's
 * RunSafe. ForgetPassword then calls the service and branches on the result's ErrorCode. The
 * CanNavigate flag is set by both methods in a fixed order, cleared before the call and set again
 * inside it.
 */
using Acr.UserDialogs;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Evvotix.Services.Interfaces;
using System;
using System.Threading;
using System.Threading.Tasks;
using FluentValidation;
using Xamarin.Essentials;
using Evvotix.Models;
using Evvotix.DTO;

namespace Evvotix.ViewModels.Pages
{
    public class ForgetPasswordPageViewModel : ViewModelBase
    {
        private IAccountSettingService _accountSettingServiceValue;
        private DelegateCommand _forgetPasswordCommand;
        private ForgetPasswordModel _forgetPasswordModel = new ForgetPasswordModel();

        /// <summary>
        /// Set once by the constructor; the setter raises change notification only when a different
        /// instance is assigned.
        /// </summary>
        private IAccountSettingService _accountSettingService
        {
            get => _accountSettingServiceValue;
            set
            {
                if (Equals(_accountSettingServiceValue, value))
                    return;

                _accountSettingServiceValue = value;
                OnPropertyChanged();
            }
        }


        /// <summary>
        /// Holds the Email and MobileNumber that the command validates and sends; replacing it
        /// notifies bindings through SetProperty.
        /// </summary>
        public ForgetPasswordModel forgetPasswordModel
        {
            get { return _forgetPasswordModel; }
            set
            {
                if (Equals(_forgetPasswordModel, value)) return;

                SetProperty(ref _forgetPasswordModel, value);
            }
        }


        public DelegateCommand ForgetPasswordCommand
        {
            get => _forgetPasswordCommand;
            set
            {
                if (Equals(_forgetPasswordCommand, value))
                    return;

                _forgetPasswordCommand = value;
                OnPropertyChanged();

            }
        }

        public ForgetPasswordPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService,
            IUserDialogs pageDialog, ISettingsService settingsService, IDialogService dialogService, ILoadingPageService loadingdialogService, IAccountSettingService accountSettingService)
            : base(navigationService, pageDialogService, pageDialog, settingsService, dialogService, loadingdialogService)
        {
            // The async lambda starts the handler, but the command does not wait for the reset
            // request to finish.
            ForgetPasswordCommand = new DelegateCommand(async () => await ForgetPasswordHandler());

            _accountSettingService = accountSettingService;
          
        }
     

        private async Task ForgetPasswordHandler()
        {
            // When ValidateProperties returns false, the handler returns without calling the
            // service or touching CanNavigate.
            if (forgetPasswordModel.ValidateProperties())
            {
                // Cleared before RunSafe starts; ForgetPassword sets it back to true as its first
                // step, before the service call is awaited.
                CanNavigate = false;    
                await RunSafe(ForgetPassword(forgetPasswordModel));
            }

        }

        private async Task ForgetPassword(ForgetPasswordModel model)
        {
            CanNavigate = true;    
            CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();

            BaseDTO result = await _accountSettingService.ForgetPassword(model.Email, model.MobileNumber);

            // An ErrorCode of 0 is the only success case; any other value, including negative
            // ones, takes the error branch.
            if (result.ErrorCode == 0)
            {
                
                NavigationParameters navigationParameters = new NavigationParameters();

                // The reset page receives the same email and mobile number that were sent to the
                // service, under these two keys.
                navigationParameters.Add("Email", model.Email);
                navigationParameters.Add("MobileNumber", model.MobileNumber);

                await NavigationService.NavigateAsync("ResetPasswordPage", navigationParameters);
            }
            else
            {
                // On failure the page stays where it is, and the code and message are exposed
                // through ValidationError with the flag set to true.
                ValidationError = new ValidationErrorViewModel(result.ErrorCode, result.ErrorMessage, true);
            }
        }


    }
}
