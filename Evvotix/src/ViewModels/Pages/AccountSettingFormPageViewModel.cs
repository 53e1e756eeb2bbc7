/*
 * Backs an account settings form: it loads the signed-in user's profile, builds an account model
 * from the user's role, fills the governorate and avatar pickers, and sends the edited profile
 * back to the server. Initialize runs GetOnlineUserData first, and InitializeDropdown only after
 * that, because AvatarCall and the picker positioning read the account model. Selection commands
 * write the picked item's id into a field of that model. The join and remove commands attach or
 * detach Facebook, Google and Microsoft sign-ins. Most handlers clear CanNavigate while they run,
 * and most commands observe it, so those buttons stay disabled until the handler sets it back to
 * true.
 */
using FluentValidation.Results;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Rg.Plugins.Popup.Services;
using Evvotix.Constant;
using Evvotix.DTO;
using Evvotix.Models;
using Evvotix.Models.Enums;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Authentication;
using Evvotix.Services.Interfaces.Notification;
using Evvotix.Services.Interfaces.UserProfile;
using Evvotix.ViewModels.Data;
using Evvotix.ViewModels.Design;
using Evvotix.ViewModels.Design.ChainOfResponsibilty;
using Evvotix.Views.PopUps;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Evvotix.ViewModels.Pages
{
    /// <summary>
    /// Page view model whose public properties are bound by the view; each setter returns early
    /// when the value is unchanged, so an equal assignment raises no PropertyChanged.
    /// </summary>
    public class AccountSettingFormPageViewModel : ViewModelBase
    {
        #region Properties


        /// <summary>
        /// Backing field for the Facebook service; the constructor sets it, and FacebookLoginAsync
        /// builds a new FacebookViewModel from it on every join attempt.
        /// </summary>
        private IFacebookService _facebookAuth;
        public IFacebookService _facebookService
        {
            get => _facebookAuth;
            set
            {
                if (Equals(_facebookAuth, value))
                {
                    return;
                }

                _facebookAuth = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Backing field for the Google service; GoogleLoginAsync builds a new GoogleViewModel from
        /// it on every join attempt.
        /// </summary>
        private IGoogleService _googleAuth;
        public IGoogleService _googleService
        {
            get => _googleAuth;
            set
            {
                if (Equals(_googleAuth, value))
                {
                    return;
                }

                _googleAuth = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Backing field for the Microsoft service; MicrosoftLoginAsync calls Initialize on it
        /// before wrapping it in a MicrosoftViewModel.
        /// </summary>
        private IMicrosoftAuthService _microsoftAuth;
        public IMicrosoftAuthService _microsoftService
        {
            get => _microsoftAuth;
            set
            {
                if (Equals(_microsoftAuth, value))
                {
                    return;
                }

                _microsoftAuth = value;
                OnPropertyChanged();
            }
        }
        private readonly IAuthenticationService2 _authService;
        private readonly IUserProfileService _userProfileService;
        /// <summary>
        /// Server calls that fetch the profile and attach or detach each external sign-in.
        /// </summary>
        private readonly IAccountSettingService _accountSetting;
        private readonly IPrefernceSetting _prefernceSetting;
        /// <summary>
        /// Analytics tracker resolved through Xamarin.Forms DependencyService rather than injected;
        /// PostUpdateCall hands it to the tracking handler after a successful update.
        /// </summary>
        private readonly IFirebaseAnalyticsService eventTracker;
        /// <summary>
        /// Account form model for the signed-in user; it stays null until GetOnlineUserData gets
        /// error code 0 and a role the switch handles, so every handler checks it before writing.
        /// </summary>
        private BaseAccount _viewModel;
        public BaseAccount ViewModel
        {
            get => _viewModel;
            set
            {
                if (Equals(_viewModel, value))
                {
                    return;
                }

                _viewModel = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Picker models created once in the constructor; InitializeDropdown fills the avatar and
        /// governorate lists and sets the selected positions.
        /// </summary>
        private SupportedYearViewModel _supportedYearsViewModel;
        private AvatarViewModel _avatarViewModel;

        public SupportedYearViewModel SupportedYearsViewModel
        {
            get => _supportedYearsViewModel;
            set
            {
                if (Equals(_supportedYearsViewModel, value))
                {
                    return;
                }

                _supportedYearsViewModel = value;
                OnPropertyChanged();
            }
        }

        public AvatarViewModel AvatarViewModel
        {
            get => _avatarViewModel;
            set
            {
                if (Equals(_avatarViewModel, value))
                {
                    return;
                }

                _avatarViewModel = value;
                OnPropertyChanged();
            }
        }

        private YearsOfBirthViewModel _yOBViewModel;
        public YearsOfBirthViewModel YOBViewModel
        {
            get => _yOBViewModel;
            set
            {
                if (Equals(_yOBViewModel, value))
                {
                    return;
                }

                _yOBViewModel = value;
                OnPropertyChanged();
            }
        }


        private GendersViewModel _gendersViewModel;
        public GendersViewModel GendersViewModel
        {
            get => _gendersViewModel;
            set
            {
                if (Equals(_gendersViewModel, value))
                {
                    return;
                }

                _gendersViewModel = value;
                OnPropertyChanged();
            }
        }

        private GovernoratesViewModel _governoratesViewModel;
        public GovernoratesViewModel GovernoratesViewModel
        {
            get => _governoratesViewModel;
            set
            {
                if (Equals(_governoratesViewModel, value))
                {
                    return;
                }

                _governoratesViewModel = value;
                OnPropertyChanged();
            }
        }


        private DelegateCommand _onLoginWithGoogleCommand;
        public DelegateCommand OnLoginWithGoogleCommand
        {
            get => _onLoginWithGoogleCommand;
            set
            {
                if (Equals(_onLoginWithGoogleCommand, value))
                {
                    return;
                }

                _onLoginWithGoogleCommand = value;
                OnPropertyChanged();
            }
        }

        private DelegateCommand _onLoginWithFacebookCommand;
        public DelegateCommand OnLoginWithFacebookCommand
        {
            get => _onLoginWithFacebookCommand;
            set
            {
                if (Equals(_onLoginWithFacebookCommand, value))
                {
                    return;
                }

                _onLoginWithFacebookCommand = value;
                OnPropertyChanged();
            }
        }

        private DelegateCommand<object> _onSupportedYearSelected;
        public DelegateCommand<object> OnSupportedYearSelected
        {
            get => _onSupportedYearSelected;
            set
            {
                if (Equals(OnSupportedYearSelected, value))
                {
                    return;
                }

                _onSupportedYearSelected = value;
                OnPropertyChanged();
            }
        }

        private DelegateCommand<Gender> _selectGenderCommand;
        public DelegateCommand<Gender> SelectGenderCommand
        {
            get => _selectGenderCommand;
            set
            {
                if (Equals(SelectGenderCommand, value))
                {
                    return;
                }

                _selectGenderCommand = value;
                OnPropertyChanged();
            }
        }

        private DelegateCommand<YearsOfBirth> _selectYOBCommand;
        public DelegateCommand<YearsOfBirth> SelectYOBCommand
        {
            get => _selectYOBCommand;
            set
            {
                if (Equals(SelectYOBCommand, value))
                {
                    return;
                }

                _selectYOBCommand = value;
                OnPropertyChanged();
            }
        }

        private DelegateCommand<Governorate> _selectGovernorateCommand;
        public DelegateCommand<Governorate> SelectGovernorateCommand
        {
            get => _selectGovernorateCommand;
            set
            {
                if (Equals(SelectGovernorateCommand, value))
                {
                    return;
                }

                _selectGovernorateCommand = value;
                OnPropertyChanged();
            }
        }

        private DelegateCommand _showAvatarsCommand;
        public DelegateCommand ShowAvatarsCommand
        {
            get => _showAvatarsCommand;
            set
            {
                if (Equals(_showAvatarsCommand, value))
                {
                    return;
                }

                _showAvatarsCommand = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Backing flag for the avatar chooser; in this class only ShowAvatarsdHanlder sets it, and
        /// only to true.
        /// </summary>
        private bool showAvatar;
        public bool ShowAvatar
        {
            get => showAvatar;
            set
            {
                if (showAvatar == value)
                {
                    return;
                }

                showAvatar = value;
                // Raises the change by an explicit name, where the other setters call
                // OnPropertyChanged with no argument.
                RaisePropertyChanged(nameof(ShowAvatar));
            }
        }

        private DelegateCommand<Avatar> _onAvatarSelectedCommmand;
        public DelegateCommand<Avatar> OnAvatarSelectedCommmand
        {
            get => _onAvatarSelectedCommmand;
            set
            {
                if (Equals(OnAvatarSelectedCommmand, value))
                {
                    return;
                }

                _onAvatarSelectedCommmand = value;
                OnPropertyChanged();
            }
        }

        private DelegateCommand _onCountryCheckedCommand;
        public DelegateCommand OnCountryCheckedCommand
        {
            get => _onCountryCheckedCommand;
            set
            {
                if (Equals(_onCountryCheckedCommand, value))
                {
                    return;
                }

                _onCountryCheckedCommand = value;
                OnPropertyChanged();
            }
        }

        private DelegateCommand _onEmailEditCommand;
        public DelegateCommand OnEmailEditCommand
        {
            get => _onEmailEditCommand;
            set
            {
                if (Equals(_onEmailEditCommand, value))
                {
                    return;
                }

                _onEmailEditCommand = value;
                OnPropertyChanged();
            }
        }

        private DelegateCommand _onPasswordEditCommand;
        public DelegateCommand OnPasswordEditCommand
        {
            get => _onPasswordEditCommand;
            set
            {
                if (Equals(_onPasswordEditCommand, value))
                {
                    return;
                }

                _onPasswordEditCommand = value;
                OnPropertyChanged();
            }
        }

        private DelegateCommand _onFacebookJoinCommand;
        public DelegateCommand OnFacebookJoinCommand
        {
            get => _onFacebookJoinCommand;
            set
            {
                if (Equals(_onFacebookJoinCommand, value))
                {
                    return;
                }

                _onFacebookJoinCommand = value;
                OnPropertyChanged();
            }
        }

        private DelegateCommand _onFacebookRemoveCommand;
        public DelegateCommand OnFacebookRemoveCommand
        {
            get => _onFacebookRemoveCommand;
            set
            {
                if (Equals(_onFacebookRemoveCommand, value))
                {
                    return;
                }

                _onFacebookRemoveCommand = value;
                OnPropertyChanged();
            }
        }

        private DelegateCommand _onGoogleJoinCommand;
        public DelegateCommand OnGoogleJoinCommand
        {
            get => _onGoogleJoinCommand;
            set
            {
                if (Equals(_onGoogleJoinCommand, value))
                {
                    return;
                }

                _onGoogleJoinCommand = value;
                OnPropertyChanged();
            }
        }

        private DelegateCommand _onGoogleRemoveCommand;
        public DelegateCommand OnGoogleRemoveCommand
        {
            get => _onGoogleRemoveCommand;
            set
            {
                if (Equals(_onGoogleRemoveCommand, value))
                {
                    return;
                }

                _onGoogleRemoveCommand = value;
                OnPropertyChanged();
            }
        }

        private DelegateCommand _onMicrosoftJoinCommand;
        public DelegateCommand OnMicrosoftJoinCommand
        {
            get => _onMicrosoftJoinCommand;
            set
            {
                if (Equals(_onMicrosoftJoinCommand, value))
                {
                    return;
                }

                _onMicrosoftJoinCommand = value;
                OnPropertyChanged();
            }
        }

        private DelegateCommand _onMicrosoftRemoveCommand;
        public DelegateCommand OnMicrosoftRemoveCommand
        {
            get => _onMicrosoftRemoveCommand;
            set
            {
                if (Equals(_onMicrosoftRemoveCommand, value))
                {
                    return;
                }

                _onMicrosoftRemoveCommand = value;
                OnPropertyChanged();
            }
        }

        private DelegateCommand _onUpdateProfileCommand;
        public DelegateCommand OnUpdateProfileCommand
        {
            get => _onUpdateProfileCommand;
            set
            {
                if (Equals(_onUpdateProfileCommand, value))
                {
                    return;
                }

                _onUpdateProfileCommand = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Backing field for the index bound to the picker; InitializeDropdown sets it to 0 when
        /// its list has items.
        /// </summary>
        private int _yobIndex;
        public int YOBIndex
        {
            get => _yobIndex;
            set
            {
                if (_yobIndex == value)
                {
                    return;
                }

                // SetProperty stores the value and raises PropertyChanged; the equality check
                // above already skips unchanged values.
                SetProperty(ref _yobIndex, value, nameof(YOBIndex));
            }
        }


        /// <summary>
        /// Last responses from the governorate and avatar calls, stored so the error checks read
        /// the same object that filled the lists.
        /// </summary>
        GovernoratDTO governmentresponse;
        AvatarDTO avatarResponse;
        /// <summary>
        /// Shared success flag for one InitializeDropdown pass; GovernerateCall and AvatarCall may
        /// only set it to false, so one failing call is enough to trigger the retry popup.
        /// </summary>
        bool loadedAll = true;

        #endregion

        #region Ctor

        /// <summary>
        /// Takes the shared navigation, dialog and settings services for the base class and the
        /// account and profile services for this page, then creates the picker models and binds
        /// every command to its handler.
        /// </summary>
        public AccountSettingFormPageViewModel(INavigationService navigationService,
                           IPageDialogService pageDialogService,
                           Acr.UserDialogs.IUserDialogs pageDialog,
                           ISettingsService settingsService,
                           IDialogService dialogService,
                           ILoadingPageService loadingdialogService,
                           IFacebookService facebookService,
                           IGoogleService googleService,

            IMicrosoftAuthService microsoftService,
                           INotificationService notificationService,
                           IAuthenticationService2 authService,
                           IUserProfileService userProfileService,
                           IAccountSettingService accountSetting,
                           IPrefernceSetting prefernceSetting)
             : base(navigationService, pageDialogService, pageDialog, settingsService, dialogService, loadingdialogService)
        {
            // Tracker is looked up from the platform service locator before anything else, so it
            // is set before any update can run.
            eventTracker = DependencyService.Get<IFirebaseAnalyticsService>();

            _facebookService = facebookService;
            _googleService = googleService;
            _microsoftService = microsoftService;
            _authService = authService;
            _userProfileService = userProfileService;
            _accountSetting = accountSetting;
            _prefernceSetting = prefernceSetting;


            // ObservesCanExecute makes Prism re-query CanExecute whenever CanNavigate raises
            // PropertyChanged, so each join or remove button is disabled while any handler holds
            // CanNavigate false.
            OnFacebookJoinCommand = new DelegateCommand(async () =>

            {
                await FacebookLoginAsync();
            }
            ).ObservesCanExecute(() => CanNavigate);

            OnFacebookRemoveCommand = new DelegateCommand(async () =>

           {
               await RemoveFacebookAccountAsync();
           }
           ).ObservesCanExecute(() => CanNavigate);

            OnGoogleJoinCommand = new DelegateCommand(async () =>

            {
                await GoogleLoginAsync();
            }
            ).ObservesCanExecute(() => CanNavigate);

            OnGoogleRemoveCommand = new DelegateCommand(async () =>

           {
               await RemoveGoogleAccountAsync();
           }
           ).ObservesCanExecute(() => CanNavigate);


            OnMicrosoftJoinCommand = new DelegateCommand(async () =>

            {
                await MicrosoftLoginAsync();
            }
            ).ObservesCanExecute(() => CanNavigate);

            OnMicrosoftRemoveCommand = new DelegateCommand(async () =>

           {
               await RemoveMicrosoftFlowAsync();
           }
           ).ObservesCanExecute(() => CanNavigate);


            // The picker models must exist before Initialize runs, because InitializeDropdown
            // writes into them and reads their lists without null checks, apart from the check on
            // GendersViewModel.
            SupportedYearsViewModel = new SupportedYearViewModel();
            GovernoratesViewModel = new GovernoratesViewModel();
            AvatarViewModel = new AvatarViewModel();
            YOBViewModel = new YearsOfBirthViewModel();
            GendersViewModel = new GendersViewModel();

            // Handler takes an untyped object, and OnSupportedYearSelectedHandler casts it to
            // SupportedYear.
            OnSupportedYearSelected = new DelegateCommand<object>((item) =>
            {
                OnSupportedYearSelectedHandler(item);
            }).ObservesCanExecute(() => CanNavigate);



            // The avatar, show-avatars and governorate commands do not observe CanNavigate, so
            // they stay enabled while other handlers are running.
            OnAvatarSelectedCommmand = new DelegateCommand<Avatar>((Avatar item) =>
            {
                OnAvatarSelectedHanlder(item);
            });


            ShowAvatarsCommand = new DelegateCommand(() =>
            {
                ShowAvatarsdHanlder();
            });


            SelectGenderCommand = new DelegateCommand<Gender>((item) =>
            {
                SelectGenderHanlder(item);
            }).ObservesCanExecute(() => CanNavigate); ;


            SelectYOBCommand = new DelegateCommand<YearsOfBirth>((item) =>
            {
                SelectYOBHanlder(item);
            }).ObservesCanExecute(() => CanNavigate); ;


            SelectGovernorateCommand = new DelegateCommand<Governorate>((Governorate item) =>
            {
                SelectGovernorateHanlder(item);
            });

            OnCountryCheckedCommand = new DelegateCommand(() =>
            {
                OnCountryCheckedHandler();
            }).ObservesCanExecute(() => CanNavigate); ;

            OnEmailEditCommand = new DelegateCommand(() =>
            {
                OnEmailEditHandler();
            }).ObservesCanExecute(() => CanNavigate);

            OnPasswordEditCommand = new DelegateCommand(() =>
            {
                OnPasswordEditHandler();
            }).ObservesCanExecute(() => CanNavigate);

            OnUpdateProfileCommand = new DelegateCommand(async () =>
            {
                await OnUpdateProfileHandler();
            }).ObservesCanExecute(() => CanNavigate);

        }

        /// <summary>
        /// Opens the dialog registered under the name PasswordDialogView with empty parameters and
        /// sets no result callback.
        /// </summary>
        private void OnPasswordEditHandler()
        {
            CanNavigate = false;
            var param = new DialogParameters();
            // Prism's ShowDialog is not awaited here, so CanNavigate goes back to true as soon as
            // the dialog has been requested.
            _dialogService.ShowDialog("PasswordDialogView", param);

            CanNavigate = true;
        }

        /// <summary>
        /// Opens the dialog registered as EmailDialogView and passes CloseEmailDialogCallback,
        /// which Prism invokes with the dialog's result when it closes.
        /// </summary>
        private void OnEmailEditHandler()
        {
            CanNavigate = false;
            var param = new DialogParameters();

            _dialogService.ShowDialog("EmailDialogView", CloseEmailDialogCallback);

            CanNavigate = true;

        }


        /// <summary>
        /// Receives the email dialog's result on close and takes no action on it.
        /// </summary>
        void CloseEmailDialogCallback(IDialogResult dialogResult)
        {
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Turns on the avatar chooser that the view binds to ShowAvatar.
        /// </summary>
        private void ShowAvatarsdHanlder()
        {
            ShowAvatar = true;
        }
        /// <summary>
        /// Facebook link flow: it creates a fresh FacebookViewModel, fetches the provider profile,
        /// and calls the server only when that view model reports itself valid.
        /// </summary>
        private async Task FacebookLoginAsync()

        {
            ViewModel.FacebookViewModel = new FacebookViewModel(_facebookService);

            var user = await ViewModel.FacebookViewModel.FetchUserProfile();

            if (ViewModel.FacebookViewModel.IsValid())
            {
                // Passes the fetched user's Id into the join flow, which writes it to the account
                // model only after the server reports success.
                await RunSafe(FacebookJoinFlow(user.Id));
            }


        }
        /// <summary>
        /// Sends the FacebookId from FacebookViewModel with the account's UserId. Error code 0
        /// stores fbId on the account model so the view shows the account as linked, 10018 shows
        /// the server's error text in a popup, and any other code changes nothing.
        /// </summary>
        private async Task FacebookJoinFlow(string fbId)
        {
            try

            {

                // UserId comes from the account model here, while the remove calls use
                // CurrentUser.UserId.
                var result = await _accountSetting.AddFacebookAccount(new AttachFacebookProfile { FacebookId = ViewModel.FacebookViewModel.FacebookId.Value, UserId = ViewModel.UserId.Value });

                if (result != null)
                {
                    if (result.ErrorCode == 0)
                    {
                        ViewModel.FacebookId.Value = fbId;
                    }

                    if (result.ErrorCode == 10018)
                    {
                        // The message is the description attached to the ErrorEnum member with
                        // that code, shown with only an OK button.
                        var generalConfirmationPopup = new GeneralConfirmationPopup(((ErrorEnum)result.ErrorCode).GetEnumDescription(), GeneralTextType.Default, "", false, string.Empty, false, null, null, okText: "حسناً");
                        await PopupNavigation.Instance.PushAsync(generalConfirmationPopup, false);
                    }


                }
            }
            catch (Exception error)
            {

            }
        }
        /// <summary>
        /// Unlink request for Facebook, run through RunSafe.
        /// </summary>
        private async Task RemoveFacebookAccountAsync()
        {
            await RunSafe(RemoveFacebookApi());
        }
        /// <summary>
        /// Detaches Facebook for CurrentUser and clears FacebookId to an empty string on code 0;
        /// any other code leaves the link shown.
        /// </summary>
        private async Task RemoveFacebookApi()
        {
            var result = await _accountSetting.RemoveFacebookAccount(CurrentUser.UserId);
            if (result.ErrorCode == 0)
            {
                ViewModel.FacebookId.Value = string.Empty;
            }
        }

        /// <summary>
        /// Google link flow, the same as the Facebook flow: fresh GoogleViewModel, profile fetch,
        /// validity check, then the server call.
        /// </summary>
        private async Task GoogleLoginAsync()

        {
            ViewModel.GoogleViewModel = new GoogleViewModel(_googleService);

            var user = await ViewModel.GoogleViewModel.FetchUserProfile();


            if (ViewModel.GoogleViewModel.IsValid())
            {
                await RunSafe(GoogleJoinFlow(user.Id));
            }


        }
        /// <summary>
        /// On code 0 writes googleId to the account model, on 10019 shows the ErrorEnum description
        /// in a popup, and ignores any other code.
        /// </summary>
        private async Task GoogleJoinFlow(string googleId)
        {
            try {

                var result = await _accountSetting.AddGoogleAccount(new AttachGoogleProfile { GoogleId = ViewModel.GoogleViewModel.GoogleId.Value, UserId = ViewModel.UserId.Value });
                if (result != null)
                {
                    if (result.ErrorCode == 0)
                    {
                        ViewModel.GoogleId.Value = googleId;
                    }

                    if (result.ErrorCode == 10019)
                    {
                        var generalConfirmationPopup = new GeneralConfirmationPopup(((ErrorEnum)result.ErrorCode).GetEnumDescription(), GeneralTextType.Default, "", false, string.Empty, false, null, null, okText: "حسناً");
                        await PopupNavigation.Instance.PushAsync(generalConfirmationPopup, false);
                    }


                }
            }
            catch (Exception error)
            {

            }
        }
        private async Task RemoveGoogleAccountAsync()
        {
            await RunSafe(RemoveGoogleApi());
        }
        /// <summary>
        /// Detaches Google for CurrentUser; a null result returns before ErrorCode is read, and
        /// code 0 clears GoogleId to an empty string.
        /// </summary>
        private async Task RemoveGoogleApi()
        {

            var result = await _accountSetting.RemoveGoogleAccount(CurrentUser.UserId);

            if (result == null) return;
            if (result.ErrorCode == 0)
            {


                ViewModel.GoogleId.Value = string.Empty;

            }
        }

        /// <summary>
        /// Microsoft link flow; unlike the Facebook and Google flows it holds CanNavigate false
        /// across the whole sign-in and server call.
        /// </summary>
        private async Task MicrosoftLoginAsync()
        {
            CanNavigate = false;

            // The service is initialized before the MicrosoftViewModel is built on it and the
            // profile is fetched.
            _microsoftService.Initialize();

            ViewModel.MicrosoftViewModel = new MicrosoftViewModel(_microsoftService);

           var user= await ViewModel.MicrosoftViewModel.FetchUserProfile();

            if (ViewModel.MicrosoftViewModel.IsValid())
            {
                await RunSafe(MicrosoftJoinFlow(user.Id));
            }
            CanNavigate = true;

        }

        /// <summary>
        /// On code 0 writes microsoftId to the account model, on 10051 shows the ErrorEnum
        /// description in a popup, and ignores any other code.
        /// </summary>
        private async Task MicrosoftJoinFlow(string microsoftId)

        {
            try

            {

                var result = await _accountSetting.AddMicrosoftAccount(new AttachMicrosoftProfile { MicrosoftId = ViewModel.MicrosoftViewModel.MicrosoftId.Value, UserId = ViewModel.UserId.Value });
                if (result != null)
                {
                    if (result.ErrorCode == 0)
                    {
                        ViewModel.MicrosoftId.Value = microsoftId;
                    }

                    if (result.ErrorCode == 10051)
                    {
                        var generalConfirmationPopup = new GeneralConfirmationPopup(((ErrorEnum)result.ErrorCode).GetEnumDescription(), GeneralTextType.Default, "", false, string.Empty, false, null, null, okText: "حسناً");
                        await PopupNavigation.Instance.PushAsync(generalConfirmationPopup, false);
                    }


                }
            }
            catch (Exception error)
            {

            }
        }
        /// <summary>
        /// Wraps the Microsoft unlink so CanNavigate is false for the whole call and true again
        /// after RunSafe returns.
        /// </summary>
        private async Task RemoveMicrosoftFlowAsync()
        {
            CanNavigate = false;
            await RunSafe(RemoveMicrosoftAccountAsync());
            CanNavigate = true;
        }
        /// <summary>
        /// Detaches Microsoft for CurrentUser; on code 0 it sets MicrosoftId to null, where the
        /// Facebook and Google removals use an empty string.
        /// </summary>
        private async Task RemoveMicrosoftAccountAsync()
        {

            var result = await _accountSetting.RemoveMicrosoftAccount(CurrentUser.UserId);

            if (result == null) return;
            if (result.ErrorCode == 0)
            {


                ViewModel.MicrosoftId.Value = null;

            }
            CanNavigate = true;

        }
        /// <summary>
        /// Writes the chosen year_id to StudyingYear and raises the global IsGradeChanged flag only
        /// when the id differs. Example: StudyingYear 3, pick 4 gives flag true and value 4;
        /// picking 3 again afterwards leaves the flag true, because nothing here clears it.
        /// </summary>
        private void OnSupportedYearSelectedHandler(object item)
        {
            CanNavigate = false;
            if (item != null && ViewModel != null)
            {
                // The as-cast yields null for any item that is not a SupportedYear.
                var selectedYear = item as SupportedYear;
                if (ViewModel.StudyingYear.Value != selectedYear.year_id)
                {
                    ConfigurationConstant.IsGradeChanged = true;
                }
                ViewModel.StudyingYear.Value = selectedYear.year_id;
            }
            CanNavigate = true;
        }
        /// <summary>
        /// Keeps exactly one gender marked Selected, comparing by reference. Example: genders A, B,
        /// C with item B gives A false, B true, C false, and then stores B's Id on the account
        /// model. A null item changes nothing.
        /// </summary>
        private void SelectGenderHanlder(Gender item)
        {
            CanNavigate = false;
            if (item != null && ViewModel != null)
            {
                foreach (var gender in GendersViewModel.Genders)
                {
                    if (gender == item)
                    {
                        gender.Selected = true;
                    }
                    else
                    {
                        gender.Selected = false;
                    }
                }

                ViewModel.Gender.Value = item.Id;

            }
            CanNavigate = true;

        }
        private void SelectYOBHanlder(YearsOfBirth item)
        {
            CanNavigate = false;
            if (item != null && ViewModel != null)
            {
                ViewModel.YOB.Value = item.id;

            }
            CanNavigate = true;

        }

        /// <summary>
        /// Normalizes Country to 0 or 1: 0 stays 0 and any other value becomes 1. Example: 5
        /// becomes 1, 0 stays 0.
        /// </summary>
        private void OnCountryCheckedHandler()
        {
            CanNavigate = false;
            if (ViewModel != null)
            {
                ViewModel.Country.Value =ViewModel.Country.Value==0?0:1;

            }
            CanNavigate = true;

        }
        /// <summary>
        /// Stores the picked governorate's Id on the account model; null items are ignored.
        /// </summary>
        private void SelectGovernorateHanlder(Governorate item)
        {
            CanNavigate = false;
            if (item != null && ViewModel != null)
            {
                ViewModel.Governorate.Value = item.Id;

            }
            CanNavigate = true;

        }

        /// <summary>
        /// Same single-selection pass as the gender handler, over AvatarsList, then stores the
        /// chosen avatar's Id as AvatarId.
        /// </summary>
        private void OnAvatarSelectedHanlder(Avatar item)
        {
            CanNavigate = false;
            if (item != null && ViewModel != null)
            {
                foreach (var avatarItem in AvatarViewModel.AvatarsList)
                {
                    if (avatarItem == item)
                    {
                        avatarItem.Selected = true;
                    }
                    else
                    {
                        avatarItem.Selected = false;
                    }
                }


                ViewModel.AvatarId.Value = item.Id;
                
            }
            CanNavigate = true;

        }

        #endregion

        #region Data Load
        /// <summary>
        /// Retry entry point that the error popup's retry button calls through RefreshCommand.
        /// </summary>
        private async Task RefreshIntializing()
        {
            await InitializeDropdown();
        }

        /// <summary>
        /// Loads governorates and then avatars one after the other, each through RunSafe, and shows
        /// a retry popup if either failed. Only when both succeeded does it point the year,
        /// governorate and picker positions at the account's current values.
        /// </summary>
        private async Task InitializeDropdown()
        {
            loadedAll = true;
            await RunSafe(GovernerateCall());

         
            await RunSafe(AvatarCall());

            // loadedAll is set back to true at the start of each attempt, so a retry through
            // RefreshIntializing shows the popup again only if a call fails again.
            if (!loadedAll)
            {
                RefreshCommand = new DelegateCommand(async () =>
                {
                    await RefreshIntializing();
                });
                // The popup carries a retry button bound to RefreshCommand as well as the OK
                // button.
                var generalConfirmationPopup = new GeneralConfirmationPopup("حدث خطأ .. يرجي المحاولة لاحقاً", GeneralTextType.Default, "", false, "اعادة المحاولة", true, null, RefreshCommand, okText: "حسناً");
                await PopupNavigation.Instance.PushAsync(generalConfirmationPopup, false);

            }

            if (loadedAll)
            {
                // Position is IndexOf the first item with a matching id, so an id missing from the
                // list gives FirstOrDefault null and IndexOf -1. Example: year ids 1, 2, 3 and
                // StudyingYear 2 give position 1; StudyingYear 7 gives -1.
                if (SupportedYearsViewModel.StageYears.Count > 0)
                {
                    SupportedYearsViewModel.YearsPostion = SupportedYearsViewModel.StageYears.IndexOf(SupportedYearsViewModel.StageYears.Where(y => y.year_id == ViewModel.StudyingYear.Value).FirstOrDefault());
                }

                if (GovernoratesViewModel.Governorates.Count > 0)
                {
                    GovernoratesViewModel.GovernoratePostion = GovernoratesViewModel.Governorates.IndexOf(GovernoratesViewModel.Governorates.Where(g => g.Id == ViewModel.Governorate.Value).FirstOrDefault());
                }


                if (YOBViewModel.YearsOfBirthList.Count > 0)
                {
                    // Same lookup for the picker position, followed by setting
                    // SelectedYearsOfBirth to the matching item, or null when no id matches.
                    YOBViewModel.YOBPostion = YOBViewModel.YearsOfBirthList.IndexOf(YOBViewModel.YearsOfBirthList.Where(y => y.id == ViewModel.YOB.Value).FirstOrDefault());
                    YOBIndex = 0;
                    YOBViewModel.SelectedYearsOfBirth = YOBViewModel.YearsOfBirthList.Where(y => y.id == ViewModel.YOB.Value).FirstOrDefault();
                }

              
            }


            // Gender is re-selected even when loading failed; if no gender matches,
            // SelectGenderHanlder gets null and only toggles CanNavigate.
            if (GendersViewModel != null && GendersViewModel.Genders.Count > 0)
            {
                SelectGenderHanlder(GendersViewModel.Genders.Where(g => g.Id == ViewModel.Gender.Value).FirstOrDefault());

            }



        }
     

        /// <summary>
        /// Fetches governorates and fills the picker only when Error is present with code 0. Error
        /// null or a nonzero code clears loadedAll. Example: Error null gives no fill and a retry;
        /// code 0 gives a fill and leaves loadedAll as it was; code 5 gives no fill and a retry.
        /// </summary>
        public async Task GovernerateCall()
        {
            GovernoratDTO result = await _userProfileService.GetGovernorateCollection();
            governmentresponse = result;
            if (governmentresponse.Error?.ErrorCode == 0)
            {
                GovernoratesViewModel.IntializeGovernorates(governmentresponse.ListGovernorat);
            }

            if (governmentresponse.Error == null) { loadedAll = false; }
            else
            {
                if (governmentresponse.Error.ErrorCode != 0) { loadedAll = false; }

            }

        }
      
        /// <summary>
        /// Avatar list depends on ViewModel.UserRole, so this must run after GetOnlineUserData has
        /// set the account model; the fill and failure rules match GovernerateCall.
        /// </summary>
        public async Task AvatarCall()
        {
            AvatarDTO result = await _userProfileService.GetAvatarCollection(ViewModel.UserRole);
            avatarResponse = result;
            if (avatarResponse.Error?.ErrorCode == 0)
            {
                AvatarViewModel.IntializeAvatarsList(avatarResponse.ListAvatar);
            }

            if (avatarResponse.Error == null) { loadedAll = false; }
            else
            {
                if (avatarResponse.Error.ErrorCode != 0) { loadedAll = false; }

            }

        }

        /// <summary>
        /// Builds the account model from the fetched profile's role. Student and Kid both get
        /// StudentAccount, Parent gets ParentAccount and Teacher gets TeacherAccount. A nonzero
        /// error code or any other role leaves ViewModel as it was, which is null on first load.
        /// </summary>
        public async Task GetOnlineUserData()
        {
            var userResult = await _accountSetting.GetUserProfile();
            if (userResult.ErrorCode == 0)
            {
                switch (userResult.UserProfile.UserRole)
                {
                    case UserRole.Student:

                        ViewModel = new StudentAccount(userResult.UserProfile);
                        break;
                    case UserRole.Parent:
                        ViewModel = new ParentAccount(userResult.UserProfile);
                        break;

                    case UserRole.Teacher:
                        ViewModel = new TeacherAccount(userResult.UserProfile);
                        break;

                    case UserRole.Kid:
                        ViewModel = new StudentAccount(userResult.UserProfile);
                        break;
                }
            }

        }

        /// <summary>
        /// Startup order: fetch the profile, load the pickers only if an account model exists, and
        /// send the user back to the root and then to LoginPage when CurrentUser is null.
        /// </summary>
        private async Task InitializeStart()
        {
            await RunSafe(GetOnlineUserData());

            if (ViewModel != null)
            {
                await InitializeDropdown();
            }

            if (CurrentUser == null)
            {
                await NavigationService.GoBackToRootAsync();

                await NavigationService.NavigateAsync("LoginPage");
            }

        }

        /// <summary>
        /// Prism calls this when the page is navigated to; it is async void, so the navigation does
        /// not wait for loading to finish.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {


            await InitializeStart();




        }


        /// <summary>
        /// Sends the update only when the account model passes IsValidStepTwo; CanNavigate stays
        /// false until the server call and its popup have completed.
        /// </summary>
        private async Task OnUpdateProfileHandler()
        {
            CanNavigate = false;
            if (ViewModel != null)
            {
                if (ViewModel.IsValidStepTwo())
                {
                    
                    await RunSafe(PostUpdateCall());
                }

            }
            
            CanNavigate= true;



        }

        /// <summary>
        /// Builds the request from GetValidRegisteredUserObject and posts it. Code 0 runs the
        /// post-update handler chain and shows a success popup. Any other code sets ValidationError
        /// and shows the ErrorEnum description as an error popup.
        /// </summary>
        private async Task PostUpdateCall()
        {
            if (ViewModel != null)
            {
                var vm = ViewModel.GetValidRegisteredUserObject();

               var result= await _userProfileService.UPDATEUSERPROFILE(vm);
           

                if (result.ErrorCode == 0)
                {
                    // Chain of handlers, outermost first: BaseNavigationHandler, then
                    // SettingForLoggedUserHandler with the settings and preference services, then
                    // FetchCurrentUserHandler, then TrackUpdatedUserEventHandler, whose null next
                    // ends the chain. handleNagigate receives the returned profile.
                    new BaseNavigationHandler(new SettingForLoggedUserHandler(new FetchCurrentUserHandler(new TrackUpdatedUserEventHandler(null, eventTracker: eventTracker)),SettingsService,_prefernceSetting)).handleNagigate(result.UserProfile);



                    var generalConfirmationPopup = new GeneralConfirmationPopup("تم التعديل بنجاح", GeneralTextType.Default, "", false, string.Empty, false, null, null, okText: "حسناً");
                    await PopupNavigation.Instance.PushAsync(generalConfirmationPopup,false);

                }
                else
                {
                    // Error code and message are kept for the view's validation display, separate
                    // from the popup below.
                    ValidationError = new ValidationErrorViewModel(result.ErrorCode, result.ErrorMessage, true);
                 

                    var generalConfirmationPopup = new GeneralConfirmationPopup(((ErrorEnum)result.ErrorCode).GetEnumDescription(), GeneralTextType.Error, "", false, string.Empty, false, null, null, okText: "حسناً");
                    await PopupNavigation.Instance.PushAsync(generalConfirmationPopup, false);

                }
            }


        }

        #endregion
    }
}
