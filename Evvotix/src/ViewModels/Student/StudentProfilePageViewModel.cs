/*
 * Lets a student log out. LogoutCommand sends the stored user id to the profile service; when the
 * reply succeeds, it clears the saved user settings, shows an alert and resets navigation to the
 * login page. CanNavigate also drives the command's can-execute state, so the command is disabled
 * while a logout is running.
 */
using System.Threading.Tasks;
using Acr.UserDialogs;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.UserProfile;
using System;
using System.Threading;
using System.Xml.Serialization;
using static Evvotix.Enums;

namespace Evvotix.ViewModels.Student
{
    public class StudentProfilePageViewModel : ViewModelBase
    {
        private readonly IUserProfileService _userProfileService;
        public StudentProfilePageViewModel(
            INavigationService navigationService,
            IPageDialogService pageDialogService,
            IUserDialogs pageDialog,
            ISettingsService settingsService,
            IUserProfileService userProfileService,
            IDialogService dialogService,
            ILoadingPageService lodingPageService) :
            base(navigationService,
                  pageDialogService,
                  pageDialog,
                  settingsService,
                  dialogService,
                  lodingPageService)
        {
            _userProfileService = userProfileService;

            //Commands
            LogoutCommand = new DelegateCommand(async () => await Logout())
                .ObservesCanExecute(() => CanNavigate);
        }

        private async Task Logout()
        {
            // Through ObservesCanExecute this disables LogoutCommand, so repeated taps cannot
            // start a second logout while the first is pending.
            CanNavigate = false;

            var cancellationToken = new CancellationTokenSource();
            var res = await _userProfileService.UserLogout(SettingsService.UserIdSetting, cancellationToken.Token);
            // Only ErrorCode 0 counts as success; on any other code or a failed call (no reply)
            // the user stays on this page and no message is shown.
            if (res != null && res.ErrorCode == 0)
            {
                // Settings are cleared before the alert and navigation, so the login page starts
                // without the old user's data.
                SettingsService.RemoveUserSetting();
                await DialogService.DisplayAlertAsync("", "تم تسجيل الخروج بنجاح", "حسنًا");
                // The leading slash makes this an absolute Prism navigation that replaces the
                // whole stack, so going back cannot return to the profile.
                await NavigationService.NavigateAsync("/LoginPage");
            }
            // Runs on both outcomes that return normally, so the button works again after a failed
            // logout.
            CanNavigate = true;
        }

        #region -- Public properties --
        private DelegateCommand _logout;
        public DelegateCommand LogoutCommand
        {
            get => _logout;
            set
            {
                if (Equals(_logout, value)) return;
                _logout = value;
                OnPropertyChanged();
            }
        }
        #endregion

    }
}
