/*
 * Drives the account settings screen: it loads the signed-in user's profile from the server,
 * builds a role-specific settings view model for it and sends edits back. Initialize runs
 * InitializeStart, which fetches the profile into CurrentUser and then lets InitializeUI pick
 * FullStudent, NormalUser or LimitedStudent as ViewModel; every other command reads or writes that
 * ViewModel, so it must exist before they run. Commands also open email, mobile and password
 * dialogs whose callbacks update ViewModel and navigate to verification pages. Other commands link
 * or unlink Facebook and Google accounts, flipping the "0"/"1" attach flags on ViewModel.
 */
using Acr.UserDialogs;
using FluentValidation.Results;
using Evvotix.DTO;
using Evvotix.Extensions;
using Evvotix.Models;
using Evvotix.Models.SocialMedia;
using Evvotix.Services;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Authentication;
using Evvotix.Services.Interfaces.LogService;
using Evvotix.Services.Interfaces.UserProfile;
using Evvotix.ViewModels.PopUps;
using System;
using System.Collections.Generic;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Xamarin.Forms;

namespace Evvotix.ViewModels.Pages
{
    /// <summary>
    /// Shares CanNavigate, CurrentUser, ValidationError, NavigationService and DialogService with
    /// ViewModelBase; CanNavigate is both the busy flag and the enable state of the commands that
    /// observe it.
    /// </summary>
    public class AccountSettingPageViewModel : ViewModelBase
    {
        /// <summary>
        /// Resolved through the Xamarin DependencyService rather than injected, so it is null when
        /// no platform implementation is registered; every tracking call uses ?. for that reason.
        /// </summary>
        private readonly IFirebaseAnalyticsService eventTracker;
        private readonly IAccountSettingService _accountSetting;
        private readonly IUserProfileService UserProfileService;
        protected ICloudLogService _cloudLogService;
        private readonly ISettingsService _settingsService;

        /// <summary>
        /// Every setter in this class compares with Equals first and returns early, so a change
        /// notification is raised only when the stored value really changes.
        /// </summary>
        private IUserDialogs pageDialog;
        private IUserDialogs _pageDialog
        {
            get => pageDialog;
            set
            {
                if (Equals(pageDialog, value))
                    return;
                pageDialog = value;
                OnPropertyChanged();
            }
        }

        IFacebookService facebookService;
        public IFacebookService _facebookService
        {
            get => facebookService;
            set
            {
                if (Equals(facebookService, value))
                    return;
                facebookService = value;
                OnPropertyChanged();
            }
        }

        IGoogleService googleService;
        public IGoogleService _googleService
        {
            get => googleService;
            set
            {
                if (Equals(googleService, value))
                    return;
                googleService = value;
                OnPropertyChanged();
            }
        }

        private User currentUpdatedUserProfile;

        public User CurrentUpdatedUserProfile
        {
            get => currentUpdatedUserProfile;
            set
            {
                if (Equals(currentUpdatedUserProfile, value))
                    return;
                currentUpdatedUserProfile = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Each read of this property builds a new DelegateCommand; a binding therefore keeps
        /// whichever instance it read last.
        /// </summary>
        public DelegateCommand OnLoginWithFacebookCommand
        {
            get => new DelegateCommand(async () => await FacebookLoginAsync());
        }
        public DelegateCommand OnLoginWithGoogleCommand
        {
            get => new DelegateCommand(async () => await GoogleLoginAsync());
        }
        public DelegateCommand OnRemoveFacebookAccountCommand
        {
            // RemoveFacebookAccountAsync() is called, and so starts running, before RunSafe
            // receives the task, so RunSafe can only observe the already-started call.
            get => new DelegateCommand(async () => await RunSafe(RemoveFacebookAccountAsync()));
        }
        public DelegateCommand OnRemoveGoogleAccountCommand
        {
            get => new DelegateCommand(async () => await RunSafe(RemoveGoogleAccountAsync()));
        }

        /// <summary>
        /// Like the social login commands, a new instance is built on every read;
        /// IsActiveAvatarList raises a change for this name, which makes bindings fetch a new
        /// instance.
        /// </summary>
        public DelegateCommand OnChangeAvatarCommand => new DelegateCommand(() => ChangeAvatar());

        private DelegateCommand<AvatarViewModel> selectedAvatarCommand;

        public DelegateCommand<AvatarViewModel> SelectedAvatarCommand
        {
            get => selectedAvatarCommand;
            set
            {
                if (Equals(SelectedAvatarCommand, value))
                    return;
                selectedAvatarCommand = value;
                OnPropertyChanged();
            }
        }

        private ICommand updateAccountSetting;

        public ICommand UpdateAccountSetting
        {
            get => updateAccountSetting;
            set
            {
                if (Equals(updateAccountSetting, value))
                    return;
                updateAccountSetting = value;
                OnPropertyChanged();
            }
        }

        private DelegateCommand onChangePasswordCommand;

        public DelegateCommand OnChangePasswordCommand
        {
            get => onChangePasswordCommand;
            set
            {
                if (Equals(onChangePasswordCommand, value))
                    return;
                onChangePasswordCommand = value;
                OnPropertyChanged();
            }
        }

        private DelegateCommand onChangeEmailCommand;

        public DelegateCommand OnChangeEmailCommand
        {
            get => onChangeEmailCommand;
            set
            {
                if (Equals(onChangeEmailCommand, value))
                    return;
                onChangeEmailCommand = value;
                OnPropertyChanged();
            }
        }

        private DelegateCommand onChangeMobileCommand;

        public DelegateCommand OnChangeMobileCommand
        {
            get => onChangeMobileCommand;
            set
            {
                if (Equals(onChangeMobileCommand, value))
                    return;
                onChangeMobileCommand = value;
                OnPropertyChanged();
            }
        }

        private BaseAccountViewModel baseAccountViewModel;

        public BaseAccountViewModel BaseAccountViewModel
        {
            get { return baseAccountViewModel; }
            set
            {
                if (Equals(baseAccountViewModel, value))
                    return;
                baseAccountViewModel = value;
                RaisePropertyChanged();
            }
        }

        private SecondaryAccountViewModel secondaryAccountViewModel;
        public SecondaryAccountViewModel SecondaryAccountViewModel
        {
            get { return secondaryAccountViewModel; }
            set
            {
                if (Equals(secondaryAccountViewModel, value))
                    return;
                secondaryAccountViewModel = value;
                RaisePropertyChanged();
            }
        }

        private BaseAccountSetting viewModel;
        public BaseAccountSetting ViewModel
        {
            get { return viewModel; }
            set
            {
                if (Equals(viewModel, value))
                    return;
                viewModel = value;
                RaisePropertyChanged();
            }
        }

        private bool isActiveAvatarList;
        /// <summary>
        /// Toggled by ChangeAvatar; the setter signals both the avatar command and this flag so the
        /// avatar list UI and its toggle button refresh together.
        /// </summary>
        public bool IsActiveAvatarList
        {
            get => isActiveAvatarList;
            set
            {
                if (isActiveAvatarList == value)
                    return;
                isActiveAvatarList = value;
                OnPropertyChanged(nameof(OnChangeAvatarCommand));
                RaisePropertyChanged();
            }
        }

        public AccountSettingPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService, IUserDialogs pageDialog,
            IUserProfileService userProfileService, ISettingsService settingsService, IAccountSettingService accountSetting, IDialogService dialogService,
            ILoadingPageService lodingPageService, ICloudLogService cloudLogService, IFacebookService facebookService, IGoogleService googleService)
            : base(navigationService, pageDialogService, pageDialog, settingsService, dialogService, lodingPageService)
        {
            eventTracker = DependencyService.Get<IFirebaseAnalyticsService>();
            // Takes the dialog instance held by the base class (PageDialog) rather than the
            // pageDialog constructor parameter.
            _pageDialog = PageDialog;
            UserProfileService = userProfileService;
            _accountSetting = accountSetting;
            _cloudLogService = cloudLogService;
            _settingsService = settingsService;
            _facebookService = facebookService;
            _googleService = googleService;

            // ObservesCanExecute makes the command re-query CanExecute whenever CanNavigate raises
            // a change, so the button is disabled while UpdateAccount holds CanNavigate false.
            UpdateAccountSetting = new DelegateCommand(async () => await UpdateAccount()).ObservesCanExecute(() => CanNavigate);

            // The three dialog commands share one pattern: clear CanNavigate, open a named Prism
            // dialog with its own close callback, then set CanNavigate back; ShowDialog returns
            // without waiting for the dialog to close.
            OnChangePasswordCommand = new DelegateCommand(() =>
            {
                CanNavigate = false;

                var navigationParams = new DialogParameters();
                dialogService.ShowDialog("PasswordDialogView", ClosePasswordDialogCallback);

                CanNavigate = true;
            }).ObservesCanExecute(() => CanNavigate);

            OnChangeEmailCommand = new DelegateCommand(() =>
            {
                CanNavigate = false;

                var navigationParams = new DialogParameters();
                dialogService.ShowDialog("EmailDialogView", CloseEmailDialogCallback);

                CanNavigate = true;
            }).ObservesCanExecute(() => CanNavigate);

            OnChangeMobileCommand = new DelegateCommand(() =>
            {
                CanNavigate = false;

                var navigationParams = new DialogParameters();
                dialogService.ShowDialog("MobileDialogView", CloseMobileDialogCallback);

                CanNavigate = true;
            }).ObservesCanExecute(() => CanNavigate);

            // Writes the tapped avatar into ViewModel, so it needs InitializeUI to have built
            // ViewModel first.
            SelectedAvatarCommand = new DelegateCommand<AvatarViewModel>(item =>
            {
                ViewModel.SelectedAvatar = item;
            });
        }

        /// <summary>
        /// Reads the changed-password model from the dialog result only when the dialog returned it
        /// under that key.
        /// </summary>
        private void ClosePasswordDialogCallback(IDialogResult dialogResult)
        {
            if (dialogResult.Parameters.ContainsKey("ChangePasswordModle"))
            {
                var loginUserModel = dialogResult.Parameters.GetValue<PasswordDialogViewModel>("ChangePasswordModle");
            }
        }

        /// <summary>
        /// async void because Prism calls it as an Action; the email is applied only when the
        /// dialog both returned its model and flagged IsEmailChanged.
        /// </summary>
        private async void CloseEmailDialogCallback(IDialogResult dialogResult)
        {
            if (dialogResult.Parameters.ContainsKey("UpdatedEmailModle"))
            {
                var updatedEmailModle = dialogResult.Parameters.GetValue<EmailViewModel>("UpdatedEmailModle");

                if (updatedEmailModle.IsEmailChanged)
                {
                    (ViewModel as NormalUser).Email = updatedEmailModle.Email;

                    // CurrentUser is passed under the ContentPageNames.UserProfile key so the
                    // verification page can read the profile it verifies.
                    NavigationParameters navigationParams = new NavigationParameters();
                    navigationParams.Add(ContentPageNames.UserProfile, CurrentUser);

                    // Returning to the root first means the verification page is pushed onto a
                    // fresh stack rather than on top of this settings page.
                    await NavigationService.GoBackToRootAsync();

                    await NavigationService.NavigateAsync("VerificationEmailPage", navigationParams);
                }
            }
        }

        /// <summary>
        /// Reads the same "UpdatedEmailModle" key and EmailViewModel type as the email callback,
        /// but acts on IsMobileChanged and MobileNumber.
        /// </summary>
        private void CloseMobileDialogCallback(IDialogResult dialogResult)
        {
            if (dialogResult.Parameters.ContainsKey("UpdatedEmailModle"))
            {
                var updatedEmailModle = dialogResult.Parameters.GetValue<EmailViewModel>("UpdatedEmailModle");

                if (updatedEmailModle.IsMobileChanged)
                {
                    (ViewModel as NormalUser).MobileNumber = updatedEmailModle.MobileNumber;

                    NavigationParameters navigationParams = new NavigationParameters();
                    navigationParams.Add("MobileNumber", updatedEmailModle.MobileNumber);

                    // Passes only the new mobile number to the verification page; the returned
                    // task is not awaited, so this callback returns before navigation finishes.
                    NavigationService.NavigateAsync("VerificationMessagePage", navigationParams);
                }
            }
        }

        /// <summary>
        /// Clearing CanNavigate disables UpdateAccountSetting and the dialog commands while the
        /// request runs; it is set back after the try/catch, so it is restored whether the update
        /// succeeds, fails validation or throws.
        /// </summary>
        private async Task UpdateAccount()
        {
            CanNavigate = false;
            // Reset so a profile left from an earlier update cannot trigger the success alert;
            // only a successful PostUpdateCall in this run sets it again.
            CurrentUpdatedUserProfile = null;

            try
            {
                // Client-side validation gates the server call; when it fails, no request is sent
                // and no alert is shown.
                if (ViewModel.ValidateProperties()) 
                {
                    await RunSafe(PostUpdateCall());
                }

                if(CurrentUpdatedUserProfile != null)
                {
                    await DialogService.DisplayAlertAsync("تم التحديث", "تم تحديث البيانات بنجاح", "حسنًا");
                }
            }
            catch (Exception ex)
            {
                //Log Exception
                var AdditionalData = new Dictionary<string, string> {
                    {"failed to call Update Account Setting", "AccountSettingViewModel" },
                    {"User Id : " ,  _settingsService.UserIdSetting },
                    {"User Name : " ,  _settingsService.UserNameSetting },
                };
                // Logs the exception together with the stored user id and user name so the failure
                // can be matched to an account.
                _cloudLogService.LogError(ex, AdditionalData);
            }

            CanNavigate = true;
        }

        /// <summary>
        /// Sends ViewModel to the server and sorts the reply by ErrorCode: 0 stores the returned
        /// profile (which UpdateAccount treats as success) and sends an analytics event, while any
        /// other code becomes a ValidationError for the page to show.
        /// </summary>
        private async Task PostUpdateCall()
        {
            var response = await _accountSetting.UPDATEUSERPROFILE(ViewModel);
            // A null reply leaves CurrentUpdatedUserProfile null, so UpdateAccount shows no alert
            // and sets no error.
            if (response == null)
                return;

            if (response != null)
            {
                if (response.ErrorCode == 0)
                {
                    CurrentUpdatedUserProfile = response.UserProfile;
    
                    TrackUserProfile();
                }
                if (response.ErrorCode != 0)
                {
                    ValidationError = new ValidationErrorViewModel(response.ErrorCode, response.ErrorMessage, true);
                }
            }
        }

        /// <summary>
        /// Acts as a toggle on ViewModel.AttachFacebookStatus: "0" runs the Facebook login and
        /// attaches the account, any other value unlinks it; every exception is caught and dropped
        /// here.
        /// </summary>
        private async Task FacebookLoginAsync()
        {
            try
            {
                if (ViewModel.AttachFacebookStatus == "0")
                {
                    FacebookProfile facebookProfile = await _facebookService.LoginUserAsync();
                    // Only a Completed login continues; cancelled or failed logins change nothing.
                    if (facebookProfile.Status == Plugin.FacebookClient.FacebookActionStatus.Completed)
                    {
                        GlobalError attachResult = await _accountSetting.AddFacebookAccount(new AttachFacebookProfile()
                        {
                            FacebookId = facebookProfile.Id,
                            UserId = _settingsService.UserIdSetting,
                        });

                        // This error code gets its own alert; any other nonzero code is ignored
                        // silently.
                        if(attachResult.ErrorCode == 10018)
                        {
                            // The alert is marshalled to the main thread because this code may
                            // resume on a background thread after the awaited service calls.
                            Device.BeginInvokeOnMainThread(() =>
                            {
                                DialogService.DisplayAlertAsync(string.Empty, "هذا الحساب مسجل لدينا من قبل", "حسنًا");
                            });
                        }

                        if (attachResult.ErrorCode == 0)
                        {
                            // The flag is flipped only after the server confirms the attach, so
                            // the next tap takes the unlink path.
                            ViewModel.AttachFacebookStatus = "1";
                            Device.BeginInvokeOnMainThread(() =>
                            {
                                DialogService.DisplayAlertAsync(string.Empty, "تم ربط هذا الحساب", "حسنًا");
                            });
                        }
                    }
                }
                else //Not Empty Means is Attached with a user
                {
                    await RemoveFacebookAccountAsync();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same toggle as the Facebook flow, driven by AttachGoogleStatus; "0" logs in with Google
        /// and attaches, anything else unlinks, and exceptions are swallowed.
        /// </summary>
        private async Task GoogleLoginAsync()
        {
            try
            {
                if (ViewModel.AttachGoogleStatus == "0")
                {
                    GoogleUser googleUser = await _googleService.LoginAsync();
                    if (googleUser.Status == Plugin.GoogleClient.GoogleActionStatus.Completed)
                    {
                        GlobalError attachResult = await _accountSetting.AddGoogleAccount(new AttachGoogleProfile()
                        {
                            GoogleId = googleUser.Id,
                            UserId = _settingsService.UserIdSetting,
                        });

                        if (attachResult.ErrorCode == 0)
                        {
                            ViewModel.AttachGoogleStatus = "1";
                            Device.BeginInvokeOnMainThread(() =>
                            {
                                DialogService.DisplayAlertAsync(string.Empty, "تم ربط هذا الحساب", "حسنًا");
                            });
                        }

                        // Google's counterpart to the Facebook error-code check above, with its
                        // own code value.
                        if (attachResult.ErrorCode == 10019)
                        {
                            Device.BeginInvokeOnMainThread(() =>
                            {
                                DialogService.DisplayAlertAsync(string.Empty, "هذا الحساب مسجل لدينا من قبل", "حسنًا");
                            });
                        }
                    }
                }
                else
                {
                    await RemoveGoogleAccountAsync();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Unlinks by user id only; the flag returns to "0" and a confirmation is shown just when
        /// the server answers ErrorCode 0, otherwise the state stays as it was.
        /// </summary>
        private async Task RemoveGoogleAccountAsync()
        {
            GlobalError removeResult = await _accountSetting.RemoveGoogleAccount(_settingsService.UserIdSetting);
            if (removeResult.ErrorCode == 0)
            {
                ViewModel.AttachGoogleStatus = "0";
                Device.BeginInvokeOnMainThread(() =>
                {
                    DialogService.DisplayAlertAsync(string.Empty, "تم فك الربط بنجاح", "حسنًا");
                });
            }
        }

        /// <summary>
        /// Mirror of RemoveGoogleAccountAsync for Facebook, also reached from FacebookLoginAsync
        /// when the account is already attached.
        /// </summary>
        private async Task RemoveFacebookAccountAsync()
        {
            GlobalError removeResult = await _accountSetting.RemoveFacebookAccount(_settingsService.UserIdSetting);
            if (removeResult.ErrorCode == 0)
            {
                ViewModel.AttachFacebookStatus = "0";
                Device.BeginInvokeOnMainThread(() =>
                {
                    DialogService.DisplayAlertAsync(string.Empty, "تم فك الربط بنجاح", "حسنًا");
                });
            }
        }

        private void ChangeAvatar()
        {
            IsActiveAvatarList = !IsActiveAvatarList;
        }

        /// <summary>
        /// Replaces CurrentUser only on ErrorCode 0; on any other code the previous value stays.
        /// </summary>
        public async Task GetOnlineUserData()
        {
            var profileResponse = await _accountSetting.GetUserProfile();
            if (profileResponse.ErrorCode == 0)
            {
                CurrentUser = profileResponse.UserProfile;
            }
        }

        /// <summary>
        /// Order matters: the profile must be fetched before InitializeUI, because both the role
        /// switch and the avatar request read CurrentUser.
        /// </summary>
        private async Task InitializeStart()
        {
            await RunSafe(GetOnlineUserData());
            if (CurrentUser != null)
            {
                await RunSafe(InitializeUI());
            }
            // A null CurrentUser after the fetch sends the user to the login page, after clearing
            // the stack back to the root.
            if (CurrentUser == null)
            {
                await NavigationService.GoBackToRootAsync();
                await NavigationService.NavigateAsync(NavigationPath.LoginPage);
            }
        }

        /// <summary>
        /// Loads the governorate list and the avatars for the user's role, then wraps CurrentUser
        /// in the view model type for that role.
        /// </summary>
        private async Task InitializeUI()
        {
            if (CurrentUser != null)
            {
                var governmentresponse = await UserProfileService.GETGOVERNMENTLIST();
                var AvatarsList = await UserProfileService.GETAVATARLIST(CurrentUser.UserRole);
                // When the reply has no Governorates, a new GovernorateViewModel is used in its
                // place.
                if (governmentresponse.Governorates == null)
                {
                    governmentresponse = new GovernorateViewModel();
                }

                // FullMember maps to FullStudent, Student and Parent share NormalUser, and Kid
                // maps to LimitedStudent; any other role value matches no case and leaves
                // ViewModel unchanged.
                switch ((Models.UserRole)CurrentUser.UserRole)
                {
                    case Models.UserRole.FullMember:
                        {
                            ViewModel = new FullStudent(CurrentUser, governmentresponse.Governorates, AvatarsList.ViewModel);
                            break;
                        }
                    case Models.UserRole.Student:
                    case Models.UserRole.Parent:
                        {
                            ViewModel = new NormalUser(CurrentUser, governmentresponse.Governorates, AvatarsList.ViewModel);
                            break;
                        }
                    case Models.UserRole.Kid:
                        {
                            ViewModel = new LimitedStudent(CurrentUser, governmentresponse.Governorates, AvatarsList.ViewModel);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// async void to satisfy Prism's Initialize signature; the page's data loads after this
        /// method has already returned to Prism.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            await InitializeStart();
        }

        /// <summary>
        /// Sends one "user_profile" event with the saved fields as strings; interpolation turns
        /// each value into its text form, so a null field becomes an empty string.
        /// </summary>
        private void TrackUserProfile()
        {
            var parameters = new Dictionary<string, string>
            {
                { "Governorate", $"{ViewModel.Governorate}" },
                { "Gender", $"{ViewModel.Gender}" },
                { "YOB", $"{ViewModel.YOB}" },
                { "UserRole", $"{ViewModel.UserRole}"},
                { "Action", "Update" }
            };

            eventTracker?.SendEvent("user_profile", parameters);
        }

        /// <summary>
        /// Builds the event name from the governorate value, e.g. governorate 5 gives the name
        /// "Governorate_5".
        /// </summary>
        private void TrackUserGovernorate()
        {
            string Governorate = ViewModel.Governorate.ToString();
            eventTracker?.SendEvent($"Governorate_{Governorate}", $"Governorate_{Governorate}", Governorate);
        }

        /// <summary>
        /// The year of birth is inserted into the event name, e.g. YOB 2010 gives "Age_2010".
        /// </summary>
        private void TrackUserAge()
        {
            string Age = ViewModel.YOB.ToString();
            eventTracker?.SendEvent($"Age_{Age}", $"Gender_{Age}", Age);
        }

        private void TrackUserGender()
        {
            // Any Gender value other than GenderEnum.Male, including an unset value, is reported
            // as "Female".
            string Gender = ViewModel.Gender == (int)Models.Enums.GenderEnum.Male ? "Male" : "Female";
            eventTracker?.SendEvent($"Gener_{Gender}", $"Gender_{Gender}", Gender);
            
        }
    }
}
