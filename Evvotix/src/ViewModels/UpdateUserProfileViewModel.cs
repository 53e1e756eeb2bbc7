/*
 * Second step after registration, which collects optional profile details (avatar, governorate,
 * year of birth, gender and mobile number) and routes the user onward. Initialize receives the
 * registered User under "User", loads the governorate, avatar and year-of-birth lists, and builds
 * a fresh SecondaryAccountViewModel from them. UpdateProfileCommand validates that model, copies
 * its values into SecondaryProfile, and posts the profile through UserProfileService. On success
 * it sends analytics and navigates. SkipCommand navigates without saving. Navigation sends
 * Facebook or Google accounts to their role's home tab page and everyone else to a mobile or
 * e-mail verification page.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using Acr.UserDialogs;
using Essential;
using FluentValidation;
using MonkeyCache.FileStore;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Rg.Plugins.Popup.Extensions;
using Evvotix.Models;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Notification;
using Evvotix.Services.Interfaces.UserProfile;
using Evvotix.Validator;
using Xamarin.Forms;
using static Evvotix.Enums.UserRole;
using static Evvotix.Enums.LoginPlatform;
using Evvotix.Views.Teacher;
using Evvotix.Views;

namespace Evvotix.ViewModels
{
    public class UpdateUserProfileViewModel : ViewModelBase
    {
        protected readonly IFirebaseAnalyticsService eventTracker;

        private readonly IValidator _validator;

        private readonly IUserProfileService UserProfileService;

        /// <summary>
        /// Set only in Initialize from the "User" parameter; NavigateUserAfterUpdate reads its ids,
        /// role and mobile number, so Initialize must have set it before either command runs.
        /// </summary>
        User User;

        private DelegateCommand<AvatarViewModel> selectedAvatarCommand;
        public DelegateCommand<AvatarViewModel> SelectedAvatarCommand
        {
            get => selectedAvatarCommand;
            set
            {
                if (object.Equals(selectedAvatarCommand, value))
                    return;
                selectedAvatarCommand = value;
                OnPropertyChanged();
            }
        }

        private DelegateCommand updateProfileCommand;
        public DelegateCommand UpdateProfileCommand
        {
            get => updateProfileCommand;
            set
            {
                if (object.Equals(updateProfileCommand, value))
                    return;
                updateProfileCommand = value;
                OnPropertyChanged();
            }
        }

        private DelegateCommand skipCommand;
        public DelegateCommand SkipCommand
        {
            get => skipCommand;
            set
            {
                if (object.Equals(skipCommand, value))
                    return;
                skipCommand = value;
                OnPropertyChanged();
            }
        }
        private ObservableCollection<AvatarViewModel> avatarsViewModel;
        public ObservableCollection<AvatarViewModel> AvatarsViewModel
        {
            get => avatarsViewModel;
            set
            {
                if (object.Equals(this.AvatarsViewModel, value))
                    return;
                SetProperty(ref avatarsViewModel, value);
            }
        }

        private AvatarViewModel _SelectedAvatar;
        /// <summary>
        /// Selection is matched by Id, not by reference: every avatar's scale is reset to 1 and the
        /// one with the selected Id is set to 2, so at most one is shown enlarged at a time.
        /// </summary>
        public AvatarViewModel SelectedAvatar
        {
            get { return _SelectedAvatar; }
            set
            {
                if (object.Equals(_SelectedAvatar, value))
                    return;
                _SelectedAvatar = value;
                RaisePropertyChanged();
                if (value != null)
                {
                    // PostUpdateCall later overwrites this AvatarId with the value held by
                    // SecondaryAccountViewModel.
                    SecondaryProfile.AvatarId = value.Id;
                    foreach (var item in this.AvatarsViewModel)
                    {
                        item.AvatarScale = 1;
                    }
                    this.AvatarsViewModel.Where((a) => a.Id == SelectedAvatar.Id).FirstOrDefault().AvatarScale = 2;
                }
            }
        }

        /// <summary>
        /// Starts as an empty Governorate instead of null, and IsCountryChecked puts a new empty
        /// one back when the box is cleared.
        /// </summary>
        Governorate _SelectedGovernorate = new Governorate();

        private ObservableCollection<Governorate> _governoratesViewModel;
        public ObservableCollection<Governorate> GovernoratesViewModel
        {
            get { return _governoratesViewModel; }
            set
            {
                if (object.Equals(GovernoratesViewModel, value))
                    return;
                _governoratesViewModel = value;
                RaisePropertyChanged();
            }
        }

        public Governorate SelectedGovernorate
        {
            get
            {
                return _SelectedGovernorate;
            }
            set
            {
                if (object.Equals(_SelectedGovernorate, value))
                    return;
                _SelectedGovernorate = value;
                OnPropertyChanged();
                RaisePropertyChanged(nameof(_SelectedGovernorate));
                // A null selection leaves SecondaryProfile.Governorate unchanged; any other value
                // writes its Id.
                if (value != null)
                {
                    SecondaryProfile.Governorate = value.Id;
                }
            }
        }

        private ObservableCollection<YearsOfBirth> _yearsOfBirthList = new ObservableCollection<YearsOfBirth>();
        public ObservableCollection<YearsOfBirth> YearsOfBirthList
        {
            get { return _yearsOfBirthList; }
            set
            {
                if (object.Equals(YearsOfBirthList, value))
                    return;
                _yearsOfBirthList = value;
                RaisePropertyChanged();
            }
        }

        YearsOfBirth _SelectedYearsOfBirth;
        public YearsOfBirth SelectedYearsOfBirth
        {
            get
            {
                return _SelectedYearsOfBirth;
            }
            set
            {
                if (object.Equals(_SelectedYearsOfBirth, value))
                    return;
                _SelectedYearsOfBirth = value;
                RaisePropertyChanged();
                // Stores the chosen entry's id as the profile's YOB; clearing the selection keeps
                // the previous YOB.
                if (SelectedYearsOfBirth != null)
                {
                    secondaryProfile.YOB = value.id;
                }
            }
        }
        SecondaryProfile secondaryProfile;
        public SecondaryProfile SecondaryProfile
        {
            get => secondaryProfile;
            set
            {
                if (object.Equals(secondaryProfile, value))
                    return;
                secondaryProfile = value;
                RaisePropertyChanged();
            }
        }
        SecondaryAccountViewModel secondaryAccountViewModel;
        public SecondaryAccountViewModel SecondaryAccountViewModel
        {
            get => secondaryAccountViewModel;
            set
            {
                if (object.Equals(secondaryAccountViewModel, value))
                    return;
                secondaryAccountViewModel = value;
                // Also raises a change for SelectedgenderCommand, so bindings fetch a new command;
                // its handler reads SecondaryAccountViewModel when run and therefore uses the
                // instance that is current at that moment.
                OnPropertyChanged(nameof(SelectedgenderCommand));
                RaisePropertyChanged();
            }
        }

        bool isCountryChecked;
        public bool IsCountryChecked
        {
            get { return isCountryChecked; }
            set
            {
                if (isCountryChecked == value)
                    return;

                isCountryChecked = value;
                RaisePropertyChanged();
                // Checked maps to Country 1 and unchecked to 0.
                SecondaryProfile.Country = value ? 1 : 0;
                if (!isCountryChecked)
                {
                    // Clearing the country also resets the governorate choice through the
                    // SelectedGovernorate setter.
                    SelectedGovernorate = new Governorate();
                }
            }
        }

        public DelegateCommand<string> SelectedgenderCommand
        {
            get
            {
                // The parameter is a numeric string, so "2" sets Gender to 2. A null or empty
                // parameter is ignored, and text that is not a number makes Convert.ToInt32 throw
                // FormatException.
                return new DelegateCommand<string>(gender =>
                {
                    if (!String.IsNullOrEmpty(gender))
                    {
                        SecondaryAccountViewModel.Gender = Convert.ToInt32(gender);
                    }
                });
            }
        }

        bool isMobileSaved;
        /// <summary>
        /// True when the User passed in already has a mobile number; NavigateUserAfterUpdate uses
        /// it to choose mobile verification over e-mail verification.
        /// </summary>
        public bool IsMobileSaved
        {
            get { return isMobileSaved; }
            set
            {
                if (isMobileSaved == value)
                    return;

                isMobileSaved = value;
                RaisePropertyChanged();
            }
        }

        public UpdateUserProfileViewModel(
            INavigationService navigationService,
            IPageDialogService pageDialogService,
            IUserDialogs pageDialog,
            IUserProfileService userProfileService,
            ISettingsService settingsService,
            IDialogService dialogService,
            ILoadingPageService lodingPageService
            )
            : base(navigationService, pageDialogService, pageDialog, settingsService, dialogService, lodingPageService)
        {
            eventTracker = DependencyService.Get<IFirebaseAnalyticsService>();
            UserProfileService = userProfileService;
            _validator = new UpdateRegistrationValidation();
            // Both objects exist before Initialize runs so the selection setters can write into
            // them; Initialize later replaces SecondaryAccountViewModel with one built from the
            // loaded lists.
            SecondaryProfile = new SecondaryProfile();
            SecondaryAccountViewModel = new SecondaryAccountViewModel();

            #region Commands
            SelectedAvatarCommand = new DelegateCommand<AvatarViewModel>(
                (item) =>
                {
                    // Stores the pick on SecondaryAccountViewModel rather than on this view
                    // model's SelectedAvatar, so the scaling logic in that setter is not triggered
                    // by this command.
                    SecondaryAccountViewModel.SelectedAvatar = item;
                }
                );
            UpdateProfileCommand = new DelegateCommand(
               async () => await CompleteRegister())
               .ObservesCanExecute(() => CanNavigate);
            SkipCommand = new DelegateCommand(
               async () => await Skip())
               .ObservesCanExecute(() => CanNavigate);
            #endregion
        }

        private async Task CompleteRegister()
        {
            // When validation fails nothing is sent and the user stays on the page; CanNavigate is
            // lowered only inside NavigateUserAfterUpdate.
            if (SecondaryAccountViewModel.ValidateProperties())
            {
                await this.RunSafe(PostUpdateCall());
            }
        }

        private async Task Skip()
        {
            // Skipping sends nothing to the server and goes straight to the same routing as a
            // successful update.
            await NavigateUserAfterUpdate();
        }

        private async Task PostUpdateCall()
        {
            // Every field except UserId is copied from SecondaryAccountViewModel at this point,
            // replacing whatever the selection setters wrote into SecondaryProfile earlier; UserId
            // comes from Initialize.
            SecondaryProfile.AvatarId = SecondaryAccountViewModel.AvatarId;
            SecondaryProfile.Country = SecondaryAccountViewModel.Country;
            SecondaryProfile.Gender = SecondaryAccountViewModel.Gender;
            SecondaryProfile.Governorate = SecondaryAccountViewModel.Governorate;
            SecondaryProfile.MobileNumber = SecondaryAccountViewModel.MobileNumber;
            SecondaryProfile.YOB = SecondaryAccountViewModel.YOB;
            var updateResponse = await UserProfileService.UPDATEUSERPROFILE(SecondaryProfile);
            if (updateResponse.ErrorCode == 0)
            {
                // A value of 0 sends no governorate or gender event; only non-zero values are
                // tracked.
                if (SecondaryProfile.Governorate != 0)
                {
                    TrackUserGovernorate();
                }
                if (SecondaryProfile.Gender != 0)
                {
                    TrackUserGender();
                }
                await NavigateUserAfterUpdate();
            }
            // Any non-zero code is shown through ValidationError and the user stays on this page.
            if (updateResponse.ErrorCode != 0)
            {
                ValidationError = new ValidationErrorViewModel(updateResponse.ErrorCode, updateResponse.ErrorMessage);
            }
        }

        private void TrackStudentStudentAge()
        {
            // Bundles governorate, gender, YOB, the user's role and the action "Create" into one
            // "user_profile" event; reading User.UserRole requires Initialize to have set User.
            var additionalData = new Dictionary<string, string>
                            {
                                { "Governorate", SecondaryProfile.Governorate.ToString()},
                                { "Gender", SecondaryProfile.Gender.ToString()},
                                    { "YOB", SecondaryProfile.YOB.ToString()},
                                { "UserRole",User.UserRole.ToString()},
                                { "Action",  "Create"}
                            };
            eventTracker?.SendEvent("user_profile", additionalData);
        }

        private void TrackUserGovernorate()
        {
            string governorate = SecondaryProfile.Governorate.ToString();
            // A governorate id of 5 sends event "Governorate_5" with parameter "Governorate_5" and
            // value "5".
            eventTracker?.SendEvent($"Governorate_{governorate}", $"Governorate_{governorate}", governorate);
        }

        private void TrackUserAge()
        {
            // The stored YOB value is sent as it stands, so a YOB of 12 produces event "Age_12"
            // with value "12".
            string age = SecondaryProfile.YOB.ToString();

            eventTracker?.SendEvent($"Age_{age}", $"Gender_{age}", age);
        }

        private void TrackUserGender()
        {
            // Only a value equal to GenderEnum.Male is labelled "Male"; any other value is
            // labelled "Female", and the event names are built from that label.
            string userGender = SecondaryProfile.Gender == (int)Models.Enums.GenderEnum.Male ? "Male" : "Female";
            eventTracker?.SendEvent($"Gener_{userGender}", $"Gender_{userGender}", userGender);
        }

        private async Task NavigateUserAfterUpdate()
        {

            // CanNavigate is lowered while navigating so both commands are disabled, and restored
            // afterwards even when no branch navigates.
            CanNavigate = false;
            // A non-empty Facebook or Google id marks a social account, which skips verification
            // and goes to the home tab page for its role; a role matching none of the cases leaves
            // the user on this page.
            if (!string.IsNullOrEmpty(User.FacebookId) || !string.IsNullOrEmpty(User.GoogleId))
            {
                switch (User.UserRole)
                {
                    case (int)Enums.UserRole.Student:
                        // A student's own user id becomes the active kid id before the student
                        // home page opens.
                        SettingsService.ActiveKidIdSetting = SettingsService.UserIdSetting;
                        await NavigationService.NavigateAsync("NavigationPage/../StudentHomeTabPage");
                        break;
                    case (int)Enums.UserRole.Parent:
                        await NavigationService.NavigateAsync("NavigationPage/../ParentHomeTabPage");
                        break;
                    case (int)Enums.UserRole.Teacher:
                        await NavigationService.NavigateAsync("NavigationPage/../TeacherHomeTabPage");
                        break;
                    default:
                        break;
                }
            }
            else if (IsMobileSaved)
            {
                // Paths starting with "/" are absolute Prism navigation, which replaces the
                // current stack with the verification page.
                NavigationParameters param = new NavigationParameters();
                param.Add("MobileNumber", User.MobileNumber);
                await NavigationService.NavigateAsync($"/NavigationPage/{nameof(VerificationMessagePage)}", param);
            }
            else
            {
                NavigationParameters param = new NavigationParameters();
                // The e-mail page receives the whole User under the ContentPageNames.UserProfile
                // key, while the mobile page above receives only the number.
                param.Add(ContentPageNames.UserProfile, User);
                await NavigationService.NavigateAsync($"/NavigationPage/{nameof(VerificationEmailPage)}", param);

            }
            CanNavigate = true;
        }

        public override async void Initialize(INavigationParameters parameters)
        {
            if (parameters.ContainsKey("User"))
            {
                try
                {
                    User = parameters.GetValue<Models.User>("User");
                    SecondaryProfile.UserId = User.UserId;

                    // Any non-empty mobile number counts as saved, and null or "" counts as not
                    // saved.
                    IsMobileSaved = !string.IsNullOrEmpty(User.MobileNumber) ? true : false;

                    var governmentresponse = await UserProfileService.GETGOVERNMENTLIST();
                    GovernoratesViewModel = new ObservableCollection<Governorate>(governmentresponse.Governorates);

                    var avatarResponse = await UserProfileService.GETAVATARLIST(User.UserRole);
                    AvatarsViewModel = new ObservableCollection<AvatarViewModel>(avatarResponse.ViewModel);
                    // The avatar list is first copied onto the current SecondaryAccountViewModel,
                    // which is then replaced on the following statements by a new instance built
                    // from the raw response lists.
                    SecondaryAccountViewModel.AvatarsList = new ObservableCollection<AvatarViewModel>(AvatarsViewModel);

                    YearsOfBirthList = new ObservableCollection<YearsOfBirth>(UserProfileService.GetYOBList().YOB);

                    // Built from the server lists with the user's existing mobile number filled
                    // in; assigning it through the property raises the change notices for
                    // bindings.
                    SecondaryAccountViewModel = new SecondaryAccountViewModel(governmentresponse.Governorates, avatarResponse.ViewModel)
                    {
                        MobileNumber = User.MobileNumber
                    };
                }
                catch (Exception)
                {

                }

            }

        }
    }
}
