/*
 * Popup view model for editing the account email, shown and closed through the Rg.Plugins popup
 * stack rather than Prism's RequestClose. UpdateEmailCommand validates the EmailEditViewModel and
 * sends the new email, password hash and mobile number to the account settings service. It turns
 * the reply into ValidationError and sets IsEmailEdited on error code zero, while
 * ClosePopupCommand pops the top popup. Both commands observe CanNavigate, which each handler
 * clears while it runs, so neither can be started again until it finishes. The IDialogAware
 * members are present but take no action.
 */
using Acr.UserDialogs;
using Prism.Commands;
using Prism.Common;
using Prism.Mvvm;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Rg.Plugins.Popup.Services;
using Evvotix.DTO;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Parent;
using Evvotix.ViewModels.Data;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Evvotix.ViewModels.PopUps
{
    public class EmailEditPopupViewModel : ViewModelBase, IDialogAware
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

        /// <summary>
        /// This public field raises no change notification; it is set true only after a zero error
        /// code and is never reset here.
        /// </summary>
        public bool IsEmailEdited = false;

        private DelegateCommand closePopupCommand;
        private bool _canNavigate = true;
        private DelegateCommand updateEmailCommand;
        private ValidationErrorViewModel validationError;
        #endregion

        #region Properties
        public DelegateCommand ClosePopupCommand
        {
            get { return closePopupCommand; }
            set
            {
                if (Equals(closePopupCommand, value))
                    return;

                closePopupCommand = value;
                RaisePropertyChanged();
            }
        }
        /// <summary>
        /// The early return avoids a redundant notification. SetProperty raises PropertyChanged,
        /// which ObservesCanExecute needs in order to re-query both commands.
        /// </summary>
        public bool CanNavigate
        {
            get => _canNavigate;
            set
            {
                if (_canNavigate == value)
                    return;

                SetProperty(ref _canNavigate, value);
            }
        }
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
        public ValidationErrorViewModel ValidationError
        {
            get { return validationError; }
            set
            {
                if (Equals(validationError, value))
                    return;

                validationError = value;
                RaisePropertyChanged();
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// This constructor leaves the commands and ViewModel null, so a view built on this
        /// instance has nothing to execute.
        /// </summary>
        public EmailEditPopupViewModel()
        {
        }
        /// <summary>
        /// The popup's constructor: the edit model starts from the given address, as
        /// PasswordEditPopupViewModel's starts from the password.
        /// </summary>
        public EmailEditPopupViewModel(IAccountSettingService accountSettingService, string email)
        {
            // Only this constructor creates ViewModel, seeded with the given email; the
            // injected-services constructor below leaves it null.
            _accountSettingService = accountSettingService;
            ViewModel = new EmailEditViewModel(email);
            ClosePopupCommand = new DelegateCommand(() => ClosePopupHandler()).ObservesCanExecute(() => CanNavigate);
            UpdateEmailCommand = new DelegateCommand(async () => await UpdateEmailHandler()).ObservesCanExecute(() => CanNavigate);
        }
        public EmailEditPopupViewModel(INavigationService navigationService
            , IPageDialogService pageDialogService
            , IUserDialogs pageDialog
            , ISettingsService settingsService
            , IDialogService dialogService
            , ILoadingPageService lodingPageService
            , IAccountSettingService accountSettingService)
            : base(navigationService, pageDialogService, pageDialog, settingsService, dialogService, lodingPageService)
        {
            _accountSettingService = accountSettingService;

            ClosePopupCommand = new DelegateCommand(() =>
            {
                ClosePopupHandler();
            }).ObservesCanExecute(() => CanNavigate);

            UpdateEmailCommand = new DelegateCommand(async () =>
            {
                await UpdateEmailHandler();
            }).ObservesCanExecute(() => CanNavigate);
        }
        #endregion

        #region Close Command
        /// <summary>
        /// This runs from a synchronous command delegate, so it is async void and the command does
        /// not await the pop.
        /// </summary>
        private async void ClosePopupHandler()
        {
            CanNavigate = false;

            // This does an animated pop of whatever popup is on top of the Rg.Plugins stack, and
            // CanNavigate stays false until it completes.
            await PopupNavigation.Instance.PopAsync(true);

            CanNavigate = true;
        }

        #endregion

        #region Update Email Command
        private async Task UpdateEmailHandler()
        {
            CanNavigate = false;
            // Invalid input skips the request, and either way CanNavigate is set back to true
            // afterwards.
            if (ViewModel.IsValid())
            {
                await UpdateEmailFlow();
            }
            CanNavigate = true;
        }

        private async Task UpdateEmailFlow()
        {
            await UpdateUserEmail();

            // Response stays null until the service returns a non-null reply, so a first attempt
            // that returns nothing shows nothing.
            if (Response == null)
                return;

            // Error code zero is treated as success. Both branches build the same
            // ValidationErrorViewModel, and only success sets IsEmailEdited.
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
            // A null reply keeps the previous Response, so UpdateEmailFlow re-evaluates that
            // earlier result.
            if (response != null)
            {
                Response = response;
            }
        }
        #endregion

        #region Implements Interface

        public event Action<IDialogParameters> RequestClose;

        /// <summary>
        /// This always returns true, so the dialog service never blocks a close.
        /// </summary>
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
    }
}
