/*
 * Backs a Prism dialog in which the user changes their password. UpdatePasswordCommand clears
 * CanNavigate, which it observes, so it is disabled while a request runs. The command then checks
 * the PasswordEditViewModel, sends the old and new password hashes to the account setting service,
 * and turns the returned BaseDTO into a ValidationError for display. A zero ErrorCode also sets
 * IsPasswordEdited. CloseCommand closes the dialog by raising RequestClose with the current Param
 * as the result.
 */
using System;
using System.Threading.Tasks;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Services.Dialogs;
using Evvotix.DTO;
using Evvotix.Services.Interfaces;
using Evvotix.ViewModels.Data;
using Xamarin.Forms;

namespace Evvotix.ViewModels.PopUps
{
    public class PasswordDialogViewModel : ViewModelBase, IDialogAware
    {
        /// <summary>
        /// Account service that performs the password update. It is assigned once in the
        /// constructor and used only by UpdateUserPassword.
        /// </summary>
        private readonly IAccountSettingService _accountSettingService;
        private BaseDTO response;
        private PasswordEditViewModel viewModel;
        private DelegateCommand updatePasswordCommand;
        private bool isPasswordChanged;
        public bool IsPasswordEdited;
        private DialogParameters param;
        public PasswordDialogViewModel(Prism.Navigation.INavigationService navigationService, Prism.Services.IPageDialogService pageDialogService,
                                            Acr.UserDialogs.IUserDialogs pageDialog, ISettingsService settingsService,
                                            IDialogService dialogService, ILoadingPageService lodingPageService,
                                            IAccountSettingService accountSettingService)
            : base(navigationService, pageDialogService, pageDialog, settingsService, dialogService, lodingPageService)
        {
            _accountSettingService = accountSettingService;
            // Param is not set anywhere in this class, so it holds null unless some other code
            // assigns it.
            CloseCommand = new DelegateCommand(() => RequestClose.Invoke(Param));

            // ObservesCanExecute re-queries CanExecute whenever CanNavigate raises
            // PropertyChanged, so the command stays disabled while UpdatePasswordHandler holds
            // CanNavigate false.
            UpdatePasswordCommand = new DelegateCommand(async () => await UpdatePasswordHandler()).
                                                        ObservesCanExecute(() => CanNavigate);
            ViewModel = new PasswordEditViewModel();
        }

        public event Action<IDialogParameters> RequestClose;


        public bool CanCloseDialog()
        {
            return true;
        }

        public void OnDialogClosed()
        {
        }

        /// <summary>
        /// Clears CanNavigate for the whole request so a second tap cannot start a parallel update.
        /// It restores the flag both after a failed validation and after the flow finishes.
        /// </summary>
        private async Task UpdatePasswordHandler()
        {
            CanNavigate = false;
            if (ViewModel.IsValid())
            {
                await UpdatePasswordFlow();
            }

            CanNavigate = true;
        }

        /// <summary>
        /// Both branches build the same ValidationErrorViewModel from ErrorCode and ErrorMessage,
        /// and only a zero code also sets IsPasswordEdited. For example, ErrorCode 0 shows its
        /// message and sets the flag, while ErrorCode 3 shows its message and leaves the flag
        /// unchanged.
        /// </summary>
        private async Task UpdatePasswordFlow()
        {
            await UpdateUserPassword();
            // Response is null here only if no non-null reply has ever been stored, and then
            // nothing is shown.
            if (Response == null) return;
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
        /// Takes the hashes from GetValidUpdatedPasswordModel, which the handler reaches only after
        /// IsValid succeeded. A null reply is not stored, so Response keeps any earlier reply and
        /// UpdatePasswordFlow reads that one.
        /// </summary>
        public async Task UpdateUserPassword()
        {
            var validModel = ViewModel.GetValidUpdatedPasswordModel();
            var response = await _accountSettingService.UpdatePassword(validModel.OldPasswordHash, validModel.NewPasswordHash);
            if (response != null)
            {
                Response = response;
            }
        }

        public void OnDialogOpened(IDialogParameters parameters)
        {
        }

        /// <summary>
        /// This setter and the ones below skip the change notification when Equals reports that the
        /// new value matches the stored one.
        /// </summary>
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

        public DelegateCommand CloseCommand { get; }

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

        public bool IsPasswordChanged
        {
            get => isPasswordChanged;
            set
            {
                if (isPasswordChanged == value) return;
                isPasswordChanged = value;
                RaisePropertyChanged();
            }
        }

        public DialogParameters Param
        {
            get { return param; }
            set
            {
                if (Equals(param, value)) return;
                param = value;
                OnPropertyChanged(() => Param);
            }
        }
    }
}
