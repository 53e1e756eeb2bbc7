/*
 * Backs the teacher home screen, with one command per destination page plus logout, and a
 * TeacherUser that carries the current user's name and avatar for display. Every command clears
 * CanNavigate, awaits a navigation call or a helper that navigates, then sets CanNavigate back.
 * All eight commands observe that same property for their can-execute state, so while it is false
 * none of them can start another navigation. Logout signs the user out on the server, clears the
 * stored settings and navigates to the landing page. Initialize starts UpdateCurrentUserToken
 * without waiting for it.
 */
using Acr.UserDialogs;
using Essential.Interfaces;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Evvotix.Models;
using Evvotix.Resources;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Notification;
using Evvotix.Services.Interfaces.UserProfile;
using Evvotix.Views;
using Evvotix.Views.Teacher;
using Sharpnado.Tasks;
using System;
using System.Threading.Tasks;

namespace Evvotix.ViewModels
{
    public class TeacherHomePageViewModel: BaseHomePageViewModel
    {
        /// <summary>
        /// Assigned at the end of the constructor, after the commands are built. This order works
        /// because only Logout reads the field, and only when LogoutCommand is executed.
        /// </summary>
        private readonly IUserProfileService _userprofile;

        /// <summary>
        /// Each command property below follows the same pattern: an equal value returns early, and
        /// any other value is stored and raises a change notification.
        /// </summary>
        private DelegateCommand _ReportsCommand;
        public DelegateCommand ReportsCommand
        {
            get => _ReportsCommand;
            set
            {
                if (Equals(_ReportsCommand, value))
                    return;
                _ReportsCommand = value;
                OnPropertyChanged(nameof(ReportsCommand));
            }
        }
        private DelegateCommand _AccountSettingCommand;
        public DelegateCommand AccountSettingCommand
        {
            get => _AccountSettingCommand;
            set
            {
                if (Equals(_AccountSettingCommand, value))
                    return;
                _AccountSettingCommand = value;
                OnPropertyChanged(nameof(AccountSettingCommand));
            }
        }
        private DelegateCommand _AssigmentsCommand;
        public DelegateCommand AssigmentsCommand
        {
            get => _AssigmentsCommand;
            set
            {
                if (Equals(_AssigmentsCommand, value))
                    return;
                _AssigmentsCommand = value;
                OnPropertyChanged(nameof(AssigmentsCommand));
            }
        }
        private DelegateCommand _SubjectsCommand;
        public DelegateCommand SubjectsCommand
        {
            get => _SubjectsCommand;
            set
            {
                if (Equals(_SubjectsCommand, value))
                    return;
                _SubjectsCommand = value;
                OnPropertyChanged(nameof(SubjectsCommand));
            }
        }
        private DelegateCommand _ClassesCommand;
        public DelegateCommand ClassesCommand
        {
            get => _ClassesCommand;
            set
            {
                if (Equals(_ClassesCommand, value))
                    return;
                _ClassesCommand = value;
                OnPropertyChanged(nameof(ClassesCommand));
            }
        }
        private DelegateCommand _QuizedCommand;
        public DelegateCommand QuizedCommand
        {
            get => _QuizedCommand;
            set
            {
                if (Equals(_QuizedCommand, value))
                    return;
                _QuizedCommand = value;
                OnPropertyChanged(nameof(QuizedCommand));
            }
        }

        private DelegateCommand _LogoutCommand;
        public DelegateCommand LogoutCommand
        {
            get => _LogoutCommand;
            set
            {
                if (Equals(_LogoutCommand, value))
                    return;
                _LogoutCommand = value;
                OnPropertyChanged(nameof(LogoutCommand));
            }
        }

        private DelegateCommand _AskEvvotixCommand;
        public DelegateCommand AskEvvotixCommand
        {
            get => _AskEvvotixCommand;
            set
            {
                if (Equals(_AskEvvotixCommand, value))
                    return;
                _AskEvvotixCommand = value;
                OnPropertyChanged(nameof(AskEvvotixCommand));
            }
        }

        public TeacherHomePageViewModel(INavigationService navigationService, IPageDialogService pageDialogService, IUserDialogs pageDialog,INotificationService notificationService
            , ISettingsService settingsService, IDialogService dialogService, ILoadingPageService lodingPageService, IUserProfileService userProfile)
            : base(navigationService, pageDialogService, pageDialog, settingsService, dialogService, lodingPageService, notificationService)
        {

            // This route is a literal string. The commands after it build their route from nameof
            // of the page class, so those follow a rename of the class and this one does not.
            AccountSettingCommand = new DelegateCommand(async () =>
            {
                // Clearing CanNavigate before the await is what disables this command and its
                // siblings while the page is pushed. The flag is restored once NavigateAsync
                // returns.
                CanNavigate = false;
                await NavigationService.NavigateAsync("AccountSettingFormPage");
                CanNavigate = true;
            }).ObservesCanExecute(() => CanNavigate);

            SubjectsCommand = new DelegateCommand(async () =>
            {
                CanNavigate = false;
                // The interpolation yields just the class name, ViewSubjectsPage, as a relative
                // route that is pushed onto the current navigation stack.
                await NavigationService.NavigateAsync($"{nameof(ViewSubjectsPage)}");
                CanNavigate = true;
            }).ObservesCanExecute(() => CanNavigate);

            ClassesCommand = new DelegateCommand(async () =>
            {
                CanNavigate = false;
                await NavigationService.NavigateAsync($"{nameof(ClassesPage)}");
                CanNavigate = true;
            }).ObservesCanExecute(() => CanNavigate);

            QuizedCommand = new DelegateCommand(async () =>
            {
                CanNavigate = false;
                await NavigationService.NavigateAsync($"{nameof(TeacherQuizesPage)}");
                CanNavigate = true;
            }).ObservesCanExecute(() => CanNavigate);

            AssigmentsCommand = new DelegateCommand(async () =>
            {
                CanNavigate = false;
                await NavigationService.NavigateAsync($"{nameof(AssignmentsPage)}");
                CanNavigate = true;
            }).ObservesCanExecute(() => CanNavigate);
            
            ReportsCommand = new DelegateCommand(async () =>
            {
                CanNavigate = false;
                await NavigationService.NavigateAsync($"{nameof(TeacherActivityReportPage)}");
                CanNavigate = true;
            }).ObservesCanExecute(() => CanNavigate);

            // Logout sets CanNavigate again inside itself. When it fails, its catch reports the
            // error and this lambda still restores CanNavigate.
            LogoutCommand = new DelegateCommand(async () =>
            {
                CanNavigate = false;
                await Logout();
                CanNavigate = true;
            }).ObservesCanExecute(() => CanNavigate);

            // CanNavigate is cleared here and again inside AskEvvotixHandler. The handler also
            // sets it back to true before this lambda does, so the commands are re-enabled as soon
            // as the handler's navigation returns.
            AskEvvotixCommand = new DelegateCommand(async () =>
            {
                CanNavigate = false;
                await AskEvvotixHandler();
                CanNavigate = true;
            }).ObservesCanExecute(() => CanNavigate);


            _userprofile = userProfile;

        }
        /// <summary>
        /// Navigates to the AskEvvotixTeacher route with an empty parameter set, toggling
        /// CanNavigate around the call on its own.
        /// </summary>
        private async Task AskEvvotixHandler()
        {
            CanNavigate = false;
            NavigationParameters parametersUI = new();
            await NavigationService.NavigateAsync("AskEvvotixTeacher", parametersUI);
            CanNavigate = true;

        }
        /// <summary>
        /// The incoming parameters are not read. TaskMonitor.Create takes the already started task,
        /// so Initialize returns while the token update may still be running.
        /// </summary>
        public override void Initialize(INavigationParameters parameters)
        {
            TaskMonitor.Create(UpdateCurrentUserToken());
        }
        /// <summary>
        /// The order matters. The server logout uses CurrentUser.UserId before RemoveUserSetting
        /// clears the stored settings. The absolute route starting with / replaces the whole
        /// navigation stack instead of pushing onto it.
        /// </summary>
        private async Task Logout()
        {
            var cancellation = new System.Threading.CancellationTokenSource();
            try
            {
                CanNavigate = false;
                await _userprofile.UserLogout(CurrentUser.UserId, cancellation.Token);
                SettingsService.RemoveUserSetting();
                await NavigationService.NavigateAsync($"/NavigationPage/{nameof(LandingPage)}");
                CanNavigate = true;
            }
            catch (Exception)
            {
                // Settings survive only a failure inside UserLogout. A failure during the final
                // navigation happens after RemoveUserSetting has already run. In both cases
                // CanNavigate stays false here until the command lambda resets it.
                await DialogService.DisplayAlertAsync("خطأ", "تأكد من اتصالك بالانترنت", "حسناً");
            }
        }

        private User teacherUser;
        public User TeacherUser
        {
            get
            {
                return teacherUser;
            }

            set
            {
                if (Equals(teacherUser, value))
                    return;
                teacherUser = value;
                RaisePropertyChanged(nameof(TeacherUser));

            }
        }

        public override void OnAppearing()
        {
            // A new User is built on every appearance, so a name or avatar changed in CurrentUser
            // while another page was open is shown on return. Only FullName and AvatarImage are
            // set on it.
            TeacherUser = new()
            {
                FullName = CurrentUser.FullName,
                AvatarImage = CurrentUser.AvatarImage,
            };
        }
    }
}
