/*
 * Dialog view model for changing the account email. The view edits fields on an
 * EmailEditViewModel, and UpdateEmailCommand validates them and sends the new email, password hash
 * and mobile number to the account settings service. It then turns the reply into a
 * ValidationError for display, and IsEmailEdited records that a reply came back with error code
 * zero. CloseCommand ends the dialog by raising RequestClose with Param. The IDialogAware
 * callbacks take no action, so nothing is read from the opening parameters.
 */
using Acr.UserDialogs;
using Prism.Commands;
using Prism.Common;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Evvotix.DTO;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Parent;
using Evvotix.ViewModels.Data;
using System;
using System.Threading.Tasks;

namespace Evvotix.ViewModels.PopUps
{
    public class EmailDialogViewModel : ViewModelBase, IDialogAware
    {
        #region Fields
        private readonly IAccountSettingService _accountSettingService;

        private BaseDTO response;
        public BaseDTO Response
        {
            get => response;
            set
            {
                if (Equals(Response, value))
                    return;

                response = value;
                RaisePropertyChanged();
            }
        }

        private EmailEditViewModel viewModel;
        public EmailEditViewModel ViewModel
        {
            get { return viewModel; }
            set
            {
                if (Equals(ViewModel, value))
                    return;

                viewModel = value;
                RaisePropertyChanged();
            }
        }

        public DelegateCommand CloseCommand { get; }

        /// <summary>
        /// This is a public field, not a property, so no change notification is raised when it
        /// turns true, and nothing here sets it back to false.
        /// </summary>
        public bool IsEmailEdited = false;

        #endregion

        #region Properties
        private DialogParameters param;
        public DialogParameters Param
        {
            get => param;
            set
            {
                if (Equals(param, value))
                    return;

                param = value;
                RaisePropertyChanged();
            }
        }

        private DelegateCommand updateEmailCommand;

        public DelegateCommand UpdateEmailCommand
        {
            get { return updateEmailCommand; }
            set
            {
                if (Equals(updateEmailCommand, value))
                    return;

                updateEmailCommand = value;
                RaisePropertyChanged();
            }
        }
        #endregion

        #region Constructor
        public EmailDialogViewModel(INavigationService navigationService
            , IPageDialogService pageDialogService
            , IUserDialogs pageDialog
            , ISettingsService settingsService
            , IDialogService dialogService
            , ILoadingPageService lodingPageService
            , IAccountSettingService accountSettingService)
            : base(navigationService, pageDialogService, pageDialog, settingsService, dialogService, lodingPageService)
        {
            _accountSettingService = accountSettingService;
            CloseCommand = new DelegateCommand(() =>
            {
                RequestClose.Invoke(Param);
            });

            // ObservesCanExecute ties the command's enabled state to CanNavigate, so the handler's
            // toggling of that flag disables the button while a request is running.
            UpdateEmailCommand = new DelegateCommand(async () =>
            {
                await UpdateEmailHandler();
            }).ObservesCanExecute(()=>CanNavigate);


            // The edit model is built with the parameterless constructor, since OnDialogOpened
            // passes in no starting values.
            ViewModel = new EmailEditViewModel();

            
        }
        #endregion

        #region Methods

        public event Action<IDialogParameters> RequestClose;

        public bool CanCloseDialog()
        {
            return true;
        }

        public void OnDialogClosed()
        {
        }

        public void OnDialogOpened(IDialogParameters parameters)
        {
        }

        
        #endregion

        #region Update Email Command
        private async Task UpdateEmailHandler()
        {
            CanNavigate = false;
            // Invalid input skips the request entirely, and CanNavigate is restored on both paths.
            if (ViewModel.IsValid())
            {
                await UpdateEmailFlow();
            }
            CanNavigate = true;
        }

        private async Task UpdateEmailFlow()
        {
            await UpdateUserEmail();

            // Response stays null until the first non-null reply, so a first call that returns
            // nothing leaves nothing to show.
            if (Response == null)
                return;

            // Zero means success. The same ValidationErrorViewModel is built for both outcomes,
            // and only the success branch also sets IsEmailEdited.
            if (Response.ErrorCode == 0)
            {
                ValidationError = new ValidationErrorViewModel(Response.ErrorCode, Response.ErrorMessage, true);
                IsEmailEdited = true;
            }
            if (Response.ErrorCode != 0)
            {
                ValidationError = new ValidationErrorViewModel(Response.ErrorCode, Response.ErrorMessage, true);
            }
        }
        public async Task UpdateUserEmail()
        {
            var model = ViewModel.GetValidUpdatedEmailModel();
            var response = await _accountSettingService.UpdateEmailOrMobileNumber(model.NewEmail, model.PasswordHash, model.NewMobileNumber);
            // A null reply leaves any earlier Response in place, so UpdateEmailFlow then reports
            // that earlier result again.
            if (response != null)
            {
                Response = response;
            }
        }
        #endregion
    }
}
