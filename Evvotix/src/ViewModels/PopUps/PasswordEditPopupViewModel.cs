/*
 * Backs a popup, shown through Rg.Plugins.Popup, in which the user changes their password; it is
 * built from the account service and the old password. It keeps its own CanNavigate flag, which
 * both commands observe, so closing and updating are disabled while either one runs. Updating
 * validates the PasswordEditViewModel, sends the old and new hashes to the service and shows the
 * reply's ErrorCode and ErrorMessage through ValidationError. A zero code also sets
 * IsPasswordEdited. Closing pops the top popup from the shared popup stack.
 */
using System.Threading.Tasks;
using Prism.Commands;
using Prism.Mvvm;
using Rg.Plugins.Popup.Services;
using Evvotix.DTO;
using Evvotix.Services.Interfaces;
using Evvotix.ViewModels.Data;
using Xamarin.Forms;

namespace Evvotix.ViewModels.PopUps
{
    public class PasswordEditPopupViewModel : BindableBase
    {
        private readonly IAccountSettingService _accountSettingService;
        private BaseDTO response;
        private PasswordEditViewModel viewModel;
        public bool IsPasswordEdited;
        /// <summary>
        /// Starts true so both commands are enabled when the popup first appears.
        /// </summary>
        bool _canNavigate = true;
        private DelegateCommand closePopupCommand;
        private DelegateCommand updatePasswordCommand;
        private ValidationErrorViewModel validationError;

        /// <summary>
        /// Leaves the service, the edit model and both commands null; only the two-argument
        /// constructor sets them up.
        /// </summary>
        public PasswordEditPopupViewModel()
        {
        }

        public PasswordEditPopupViewModel(IAccountSettingService accountSettingService,string oldPassword)
        {
            _accountSettingService = accountSettingService;
            // Seeds the edit model with the old password passed in by the caller.
            ViewModel = new PasswordEditViewModel(oldPassword);
            ClosePopupCommand = new DelegateCommand(() => ClosePopupHandler()).ObservesCanExecute(() => CanNavigate);
            UpdatePasswordCommand = new DelegateCommand(async () => await UpdatePasswordHandler()).
                ObservesCanExecute(() => CanNavigate);

        }

        /// <summary>
        /// The command lambda does not await this method, so CanNavigate stays false until PopAsync
        /// completes. The Count check means nothing is popped when the stack is empty.
        /// </summary>
        private async void ClosePopupHandler()
        {
            CanNavigate = false;
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                await PopupNavigation.Instance.PopAsync();
            }

            CanNavigate = true;
        }

        private async Task UpdatePasswordHandler()
        {
            // Clearing CanNavigate disables both commands until the request ends.
            CanNavigate = false;
            // The server update runs only when the edit model passes validation.
            if (ViewModel.IsValid())
            {
                await UpdatePasswordFlow();
            }
            CanNavigate = true;
        }

        private async Task UpdatePasswordFlow()
        {
            await UpdateUserPassword();
            // A null Response means no reply has been stored yet. When the service returns null,
            // the earlier reply is kept and read again here.
            if (Response == null) return;
            // ErrorCode 0 is the success path: its message is shown and IsPasswordEdited is set.
            // Any other code shows its message only.
            if (Response.ErrorCode == 0)
            {
                ValidationError = new ValidationErrorViewModel(Response.ErrorCode, Response.ErrorMessage, true);
                IsPasswordEdited = true;
            }

            if (Response.ErrorCode != 0)
            {
                ValidationError = new ValidationErrorViewModel(Response.ErrorCode, Response.ErrorMessage, true);
            }
        }

        /// <summary>
        /// Reads the hashes from GetValidUpdatedPasswordModel, which is called only after IsValid
        /// succeeded in UpdatePasswordHandler.
        /// </summary>
        public async Task UpdateUserPassword()
        {
            var validModel = ViewModel.GetValidUpdatedPasswordModel();
            var response = await _accountSettingService.UpdatePassword(validModel.OldPasswordHash,validModel.NewPasswordHash);
            if (response != null)
            {
                Response = response;
            }
        }

        public BaseDTO Response
        {
            get { return response; }
            set
            {
                if (Equals(response, value)) return;
                response = value;
                OnPropertyChanged(() => Response);
            }
        }

        public PasswordEditViewModel ViewModel
        {
            get { return viewModel; }
            set
            {
                if (Equals(viewModel, value)) return;
                viewModel = value;
                RaisePropertyChanged(nameof(ViewModel));
            }
        }
        
        /// <summary>
        /// SetProperty raises PropertyChanged, which makes both ObservesCanExecute commands
        /// re-query CanExecute and so enables or disables them together.
        /// </summary>
        public bool CanNavigate
        {
            get => _canNavigate;
            set
            {
                if (_canNavigate == value) return;
                SetProperty(ref _canNavigate, value);
            }
        }

        public DelegateCommand ClosePopupCommand
        {
            get { return closePopupCommand; }
            set
            {
                if (Equals(closePopupCommand, value)) return;
                closePopupCommand = value;
                OnPropertyChanged(() => ClosePopupCommand);
            }
        }

        public DelegateCommand UpdatePasswordCommand
        {
            get { return updatePasswordCommand; }
            set
            {
                if (Equals(updatePasswordCommand, value)) return;
                updatePasswordCommand = value;
                OnPropertyChanged(() => UpdatePasswordCommand);
            }
        }

        public ValidationErrorViewModel ValidationError
        {
            get { return validationError; }
            set
            {
                if (Equals(validationError, value)) return;
                validationError = value;
                RaisePropertyChanged(nameof(ValidationError));
            }
        }
    }
}
