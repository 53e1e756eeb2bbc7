/*
 * Drives the profile-completion form shown after registration. Initialize receives the registered
 * User, builds a Student, Parent or Teacher account object from its role, then loads governorates
 * and avatars into their list view models, offering a retry popup if either load fails. The
 * selection commands copy the chosen ids into the account object's fields. Update validates and
 * posts that object, and on success logs a gender event and sends the returned profile through a
 * chain of navigation handlers that picks the next page. Skip runs the same chain with the user
 * exactly as it was passed in.
 */
using Acr.UserDialogs;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Rg.Plugins.Popup.Services;
using Evvotix.Constant;
using Evvotix.DTO;
using Evvotix.Models;
using Evvotix.Models.Enums;
using Evvotix.Services.Data.TrackEvents;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.UserProfile;
using Evvotix.ViewModels.Data;
using Evvotix.ViewModels.Design;
using Evvotix.ViewModels.Design.ChainOfResponsibilty;
using Evvotix.Views.PopUps;
using System;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RoleUserEnum = Evvotix.Models.UserRole;

namespace Evvotix.ViewModels.Pages
{
    /// <summary>
    /// Every bindable property here raises a change notification only when the value actually
    /// changes, so rebinding the same instance causes no redundant UI refresh.
    /// </summary>
    public class UpdateUserProfileFormViewModel : ViewModelBase
    {
        #region Field 
        private readonly IUserProfileService _userProfileService;
        private readonly IFirebaseAnalyticsService eventTracker;
        private readonly IPrefernceSetting _prefernceSetting;

        /// <summary>
        /// Backing field for IsMobileEnabled; Initialize sets it to true only when the passed user
        /// has no mobile number.
        /// </summary>
        private bool isMobileEnabled;

        public bool IsMobileEnabled
        {
            get { return isMobileEnabled; }
            set
            {
                if (isMobileEnabled == value) return;
                isMobileEnabled = value;
                RaisePropertyChanged("IsMobileEnabled");
            }
        }


        /// <summary>
        /// Role-specific account that collects the form values; all selection handlers, the avatar
        /// load and the update call read or write it, so it must be set by Initialize before any of
        /// them runs.
        /// </summary>
        BaseAccount viewModel;
        AvatarViewModel _avatarViewModel;
        YearsOfBirthViewModel _yearsOfBirthViewModel;
        GendersViewModel _GenderViewModel;
        GovernoratesViewModel _governorateViewModel;
        DelegateCommand<Models.Gender> _selectGenderCommand;
        DelegateCommand<Models.YearsOfBirth> _selectYOBCommand;
        DelegateCommand<Models.Governorate> _selectGovernorateCommand;
        DelegateCommand<Models.Avatar> _onAvatarSelectedCommmand;
        DelegateCommand _onCountryCheckedCommand;
        DelegateCommand _onupdateProfileCommand;
        DelegateCommand _onskipUpdateCommand;

        /// <summary>
        /// Last raw responses of the two lookup calls, kept in fields and overwritten on every load
        /// or retry.
        /// </summary>
        GovernoratDTO governmentresponse;
        AvatarDTO avatarResponse;
        /// <summary>
        /// Shared failure flag: InitializeDropdown resets it, GovernerateCall and AvatarCall only
        /// ever clear it, and InitializeDropdown reads it after both have run.
        /// </summary>
        private bool loadedAll = true;
        /// <summary>
        /// User received from the registration page; only the skip path passes it on unchanged.
        /// </summary>
        private User PassedUser;
        #endregion

        #region Property
        public BaseAccount ViewModel
        {
            get { return viewModel; }
            set
            {
                if (Equals(viewModel, value))
                    return;
                viewModel = value;
                OnPropertyChanged(nameof(ViewModel));
            }
        }

        public AvatarViewModel AvatarViewModel
        {
            get { return this._avatarViewModel; }
            set
            {
                if (Equals(_avatarViewModel, value))
                    return;
                _avatarViewModel = value;
                OnPropertyChanged(nameof(AvatarViewModel));
            }
        }

        public YearsOfBirthViewModel YOBViewModel
        {
            get { return this._yearsOfBirthViewModel; }
            set
            {
                if (Equals(_yearsOfBirthViewModel, value))
                    return;
                _yearsOfBirthViewModel = value;
                OnPropertyChanged(nameof(YOBViewModel));
            }
        }

        public GendersViewModel GendersViewModel
        {
            get { return this._GenderViewModel; }
            set
            {
                if (Equals(_GenderViewModel, value))
                    return;
                _GenderViewModel = value;
                OnPropertyChanged(nameof(GendersViewModel));
            }
        }

        public GovernoratesViewModel GovernoratesViewModel
        {
            get { return this._governorateViewModel; }
            set
            {
                if (Equals(_governorateViewModel, value))
                    return;
                _governorateViewModel = value;
                OnPropertyChanged(nameof(GovernoratesViewModel));
            }
        }

        public DelegateCommand<Models.Gender> SelectGenderCommand
        {
            get { return this._selectGenderCommand; }
            set
            {
                if (Equals(_selectGenderCommand, value))
                    return;
                _selectGenderCommand = value;
                OnPropertyChanged(nameof(SelectGenderCommand));
            }
        }

        public DelegateCommand<Models.YearsOfBirth> SelectYOBCommand
        {
            get { return this._selectYOBCommand; }
            set
            {
                if (Equals(_selectYOBCommand, value))
                    return;
                _selectYOBCommand = value;
                OnPropertyChanged(nameof(SelectYOBCommand));
            }
        }


        public DelegateCommand<Models.Governorate> SelectGovernorateCommand
        {
            get { return this._selectGovernorateCommand; }
            set
            {
                if (Equals(_selectGovernorateCommand, value))
                    return;
                _selectGovernorateCommand = value;
                OnPropertyChanged(nameof(SelectGovernorateCommand));
            }
        }

        public DelegateCommand<Models.Avatar> OnAvatarSelectedCommmand
        {
            get { return this._onAvatarSelectedCommmand; }
            set
            {
                if (Equals(_onAvatarSelectedCommmand, value))
                    return;
                _onAvatarSelectedCommmand = value;
                OnPropertyChanged(nameof(OnAvatarSelectedCommmand));
            }
        }

        public DelegateCommand OnCountryCheckedCommand
        {
            get { return this._onCountryCheckedCommand; }
            set
            {
                if (Equals(_onCountryCheckedCommand, value))
                    return;
                _onCountryCheckedCommand = value;
                OnPropertyChanged(nameof(OnCountryCheckedCommand));
            }
        }


        public DelegateCommand OnUpdateProfileCommand
        {
            get { return this._onupdateProfileCommand; }
            set
            {
                if (Equals(_onupdateProfileCommand, value))
                    return;
                _onupdateProfileCommand = value;
                OnPropertyChanged(nameof(OnUpdateProfileCommand));
            }
        }


        public DelegateCommand OnSkipUpdateCommand
        {
            get { return this._onskipUpdateCommand; ; }
            set
            {
                if (Equals(_onskipUpdateCommand, value))
                    return;
                _onskipUpdateCommand = value;
                OnPropertyChanged(nameof(OnSkipUpdateCommand));
            }
        }


        #endregion
        #region Costractor
        /// <summary>
        /// The analytics tracker is fetched from the Xamarin DependencyService, unlike the other
        /// services, which are injected. The four list view models are created before the commands
        /// so the handlers always have lists to iterate.
        /// </summary>
        public UpdateUserProfileFormViewModel(INavigationService navigationService,
          IPageDialogService pageDialogService,
          IUserDialogs pageDialog, IUserProfileService userProfileService, ISettingsService settingsService,
          IDialogService dialogService, ILoadingPageService lodingPageService, IPrefernceSetting prefernceSetting) : base(navigationService, pageDialogService, pageDialog, settingsService, dialogService, lodingPageService)
        {
            eventTracker = Xamarin.Forms.DependencyService.Get<IFirebaseAnalyticsService>();
            _userProfileService = userProfileService;
            _prefernceSetting = prefernceSetting;
            GovernoratesViewModel = new GovernoratesViewModel();
            AvatarViewModel = new AvatarViewModel();
            YOBViewModel = new YearsOfBirthViewModel();
            GendersViewModel = new GendersViewModel();

            OnAvatarSelectedCommmand = new DelegateCommand<Models.Avatar>((item) =>
            {
                OnAvatarSelectedHanlder(item);
            });

            SelectGenderCommand = new DelegateCommand<Models.Gender>((item) =>
            {
                SelectGenderHanlder(item);
            });
            SelectYOBCommand = new DelegateCommand<Models.YearsOfBirth>((item) =>
            {
                SelectYOBHanlder(item);
            });

            SelectGovernorateCommand = new DelegateCommand<Models.Governorate>((item) =>
            {
                SelectGovernorateHanlder(item);
            });

            OnCountryCheckedCommand = new DelegateCommand(() =>
            {
                OnCountryCheckedHandler();
            });

            // The async lambda is run by DelegateCommand as a fire-and-forget action, so the
            // command does not wait for the update to finish.
            OnUpdateProfileCommand = new DelegateCommand(async () =>
            {
                await OnUpdateProfileHandler();
            });

            OnSkipUpdateCommand = new DelegateCommand(() =>
            {
                OnSkipUpdateHandler();
            });

        }

        /// <summary>
        /// Nothing is posted unless the account reports step two as valid; an invalid form makes
        /// the command do nothing here.
        /// </summary>
        private async Task OnUpdateProfileHandler()
        {
            if (ViewModel.IsValidStepTwo())
            {
                await RunSafe(PostUpdateCall());
            }
        }

        /// <summary>
        /// Single selection: the item equal to the argument is flagged selected and every other
        /// gender is cleared, then its Id becomes the form value. A null item leaves both the flags
        /// and the value untouched.
        /// </summary>
        private void SelectGenderHanlder(Models.Gender item)
        {
            if (item != null)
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
        }

        /// <summary>
        /// Only the form value changes here; unlike gender and avatar, no selection flags are
        /// updated on the year list.
        /// </summary>
        private void SelectYOBHanlder(Models.YearsOfBirth item)
        {
            if (item != null)
            {
                ViewModel.YOB.Value = item.id;
            }
        }

        private void OnCountryCheckedHandler()
        {
            // Toggles the country value: 0 becomes 1, and anything else becomes 0 (1 gives 0, and
            // 2 also gives 0).
            ViewModel.Country.Value = ViewModel.Country.Value == 0 ? 1 : 0;
        }

        /// <summary>
        /// Ignores null, otherwise stores the governorate Id as the form value.
        /// </summary>
        private void SelectGovernorateHanlder(Models.Governorate item)
        {
            if (item != null)
            {
                ViewModel.Governorate.Value = item.Id;
            }
        }

        /// <summary>
        /// Same single-selection pattern as gender: one avatar is flagged, the rest are cleared,
        /// and its Id becomes the form value.
        /// </summary>
        private void OnAvatarSelectedHanlder(Models.Avatar item)
        {
            if (item != null)
            {
                foreach (var avatar in AvatarViewModel.AvatarsList)
                {
                    if (avatar == item)
                    {
                        avatar.Selected = true;
                    }
                    else
                    {
                        avatar.Selected = false;
                    }

                }
                ViewModel.AvatarId.Value = item.Id;
            }
        }
        #endregion

        #region Methods CRUD Operation
        /// <summary>
        /// Retry entry point bound to the popup's retry button; it reruns the full dropdown load.
        /// </summary>
        async Task RefreshIntializing()
        {
            await InitializeDropdown();
        }
        async Task InitializeDropdown()
        {
            loadedAll = true;
            // The two loads run one after the other, governorates first, so both results are
            // settled before loadedAll is checked.
            await RunSafe(GovernerateCall());
            await RunSafe(AvatarCall());
            // loadedAll is reset to true before each round of loads, so a retry where both calls
            // succeed does not show the retry popup again.
            if (!loadedAll)
            {
                // A new retry command is built on every failed round and handed to the popup, so
                // pressing retry restarts InitializeDropdown and can show the popup again if
                // loading fails once more.
                RefreshCommand = new DelegateCommand(async () =>
                {
                    await RefreshIntializing();
                });
                // Shows a confirmation popup with a retry button bound to RefreshCommand and a
                // dismiss button; it is pushed without animation.
                await PopupNavigation.Instance.PushAsync(new GeneralConfirmationPopup(
                          "حدث خطأ .. يرجي المحاولة لاحقاً", GeneralTextType.Default,
                             string.Empty, false, "اعادة المحاولة", true, null, RefreshCommand, null
                          , null, "حسناً"), false);
            }
        }

        /// <summary>
        /// The list is filled only when Error is present and its code is NoError. A missing Error
        /// and any other code both count as failures: Error null gives no list and loadedAll false,
        /// while code NoError fills the list and leaves the flag as it was.
        /// </summary>
        public async Task GovernerateCall()
        {
            var promiseGovernorates = _userProfileService.GetGovernorateCollection();
            governmentresponse = await promiseGovernorates;
            if (governmentresponse.Error != null && governmentresponse.Error.ErrorCode == (int)ErrorEnum.NoError)
            {
                GovernoratesViewModel.IntializeGovernorates(governmentresponse.ListGovernorat);
            }
            // Failure handling is a separate check rather than an else, so a successful response
            // skips both branches below.
            if (governmentresponse.Error != null)
            {
                if (governmentresponse.Error.ErrorCode != (int)ErrorEnum.NoError)
                {
                    loadedAll = false;
                }
            }
            else
            {
                loadedAll = false;
            }
        }

        /// <summary>
        /// Avatars are requested for the account's role, so ViewModel must already be assigned;
        /// Initialize builds it before calling InitializeDropdown. Success and failure follow the
        /// same rules as GovernerateCall.
        /// </summary>
        public async Task AvatarCall()
        {
            var promise = _userProfileService.GetAvatarCollection(ViewModel.UserRole);
            avatarResponse = await promise;
            if (avatarResponse.Error != null && avatarResponse.Error.ErrorCode == (int)ErrorEnum.NoError)
            {
                AvatarViewModel.IntializeAvatarsList(avatarResponse.ListAvatar);
            }
            if (avatarResponse.Error != null)
            {
                if (avatarResponse.Error.ErrorCode != (int)ErrorEnum.NoError)
                {
                    loadedAll = false;
                }
            }
            else
            {
                loadedAll = false;
            }
        }
        #endregion

        #region Override Parent MEthods

        /// <summary>
        /// Runs as async void, so the navigation framework does not wait for the dropdown load.
        /// Without the UserFromRegisteredPage parameter nothing is initialized at all.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            if (parameters.ContainsKey("UserFromRegisteredPage"))
            {
                PassedUser = parameters.GetValue<User>("UserFromRegisteredPage");
                // Null and empty mobile numbers both enable mobile entry; any non-empty value
                // disables it.
                IsMobileEnabled = string.IsNullOrEmpty(PassedUser.MobileNumber) ? true : false;
                // The role selects which account class wraps the user; a role matching none of the
                // three cases leaves ViewModel unchanged.
                switch (PassedUser.UserRole)
                {
                    case (int)RoleUserEnum.Student:
                        ViewModel = new StudentAccount(PassedUser);
                        break;
                    case (int)RoleUserEnum.Parent:
                        ViewModel = new ParentAccount(PassedUser);
                        break;
                    case (int)RoleUserEnum.Teacher:
                        ViewModel = new TeacherAccount(PassedUser);
                        break;
                }
                // Loaded after ViewModel is assigned because AvatarCall reads its UserRole.
                await InitializeDropdown();
            }
        }


        /// <summary>
        /// Navigates onward without posting anything, handing the originally passed user to the
        /// next page under the same UserProfile key that the update path uses.
        /// </summary>
        private async void OnSkipUpdateHandler()
        {

            NavigationParameters parameters = new NavigationParameters();
            parameters.Add("UserProfile", PassedUser);
            // Chain of responsibility: each handler wraps the next one, and SetUserThemeHandler
            // with null is the end of the chain. The analytics tracker, settings service and
            // preference settings are passed to the handlers that take them, and the chain decides
            // the page name returned by GetNavigationPage.
            var nagivationHandler = new BaseNavigationHandler
                                              (new TrackUpdatedRegisteredEventhandler(
                                                  new SocialNavigationHandler(
                                                      new EmailVerificationNavigationHandler(
                                                          new MobileVerificationNavigationHandler(
                                                              new SettingForLoggedUserHandler(
                                                                  new SetUserThemeHandler(null),
                                                              SettingsService, _prefernceSetting)))), eventTracker));
            nagivationHandler.handleNagigate(PassedUser);
            string nextPage = nagivationHandler.GetNavigationPage();
            // A leading slash makes this an absolute Prism navigation, which replaces the
            // navigation stack with a NavigationPage hosting the chosen page, so the form cannot
            // be returned to with back.
            await NavigationService.NavigateAsync($"/NavigationPage/{nextPage}", parameters);
        }
        private async Task PostUpdateCall()
        {


            UserDTO response = null;

            // CancellationToken.None means this request cannot be cancelled from this view model.
            var promiseLogin = _userProfileService.UPDATEUSERPROFILE(ViewModel.GetValidRegisteredUserObject(), CancellationToken.None);
            response = await promiseLogin;
            // Only on NoError is the returned profile, rather than PassedUser, used both as the
            // navigation parameter and as the chain's input.
            if (response.ErrorCode == (int)ErrorEnum.NoError)
            {
                NavigationParameters parameters = new NavigationParameters();
                parameters.Add("UserProfile", response.UserProfile);
                // Any gender value other than Male, including an unset one, logs Gender_Female:
                // Male logs Gender_Male, and every other value logs the female event.
                if (response.UserProfile.Gender == (int)GenderEnum.Male)
                {
                    KochavaServicesManager.Current.LogEvent("Gender_Male", null);
                }
                else
                {
                    KochavaServicesManager.Current.LogEvent("Gender_Female", null);
                }
                var nagivationHandler = new BaseNavigationHandler
                                          (new TrackUpdatedRegisteredEventhandler(
                                              new SocialNavigationHandler(
                                                  new EmailVerificationNavigationHandler(
                                                      new MobileVerificationNavigationHandler(
                                                          new SettingForLoggedUserHandler(
                                                              new SetUserThemeHandler(null),
                                                          SettingsService, _prefernceSetting)))), eventTracker));
                // The chain is built fresh with the same handlers as the skip path, so both paths
                // choose the next page by the same rules.
                nagivationHandler.handleNagigate(response.UserProfile);
                string nextPage = nagivationHandler.GetNavigationPage();
                await NavigationService.NavigateAsync($"/NavigationPage/{nextPage}", parameters);
            }
            // Checked separately instead of through else; on failure the error is kept in
            // ValidationError for binding, and a popup shows the description of the matching
            // ErrorEnum value with only a dismiss button.
            if (response.ErrorCode != (int)ErrorEnum.NoError)
            {
                ValidationError = new ValidationErrorViewModel(response.ErrorCode, response.ErrorMessage, true);
                await PopupNavigation.Instance.PushAsync(new GeneralConfirmationPopup(
                  ((ErrorEnum)response.ErrorCode).GetEnumDescription(),
                  GeneralTextType.Error, string.Empty, false, string.Empty, false, null, null
               , null, null, "حسناً"), false);
            }
        }

        #endregion
    }
}
