/*
 * Keeps the two badge counters on the teacher tab page, for notifications and invitations, as
 * strings that are empty when there is nothing to show. The counts come from two sources. LoadData
 * runs on every OnAppearing, asks the notification service for both numbers, stores them in the
 * settings service and updates the badges. MessagingCenter messages also update them:
 * TeacherNotification re-reads the stored counts, and the two remove messages each clear one badge
 * and zero its stored count. The settings service is the shared state that keeps badges and stored
 * counts in step across these paths.
 */
using Acr.UserDialogs;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Notification;
using Evvotix.Services.Interfaces.UserProfile;
using Sharpnado.Tasks;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Evvotix.ViewModels
{
    public class TeacherHomeTabPageViewModel : ViewModelBase
    {
        /// <summary>
        /// Holds text rather than a number so that a zero count can be shown as an empty string.
        /// For example, 3 becomes "3" and 0 becomes "".
        /// </summary>
        private string _NotificationCount;
        public string NotificationCount
        {
            get
            {
                return _NotificationCount;
            }
            set
            {
                if (string.Equals(_NotificationCount, value))
                    return;
                SetProperty(ref _NotificationCount, value);
            }
        }
        private string _InvitationCount;
        public string InvitationCount
        {
            get
            {
                return _InvitationCount;
            }
            set
            {
                if (string.Equals(_InvitationCount, value))
                    return;
                SetProperty(ref _InvitationCount, value);
            }
        }
        private ISettingsService _settings;
        public ISettingsService _settingsService
        {
            get => _settings;
            set
            {
                if (Equals(_settings, value))
                    return;
                _settings = value;
                OnPropertyChanged(nameof(_settingsService));
            }
        }

        private INotificationService _notifications;
        public INotificationService _notificationService
        {
            get => _notifications;
            set
            {
                if (Equals(_notifications, value))
                    return;
                _notifications = value;
                OnPropertyChanged(nameof(_notificationService));
            }
        }

        public TeacherHomeTabPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService
            , IUserDialogs userDialogs, ISettingsService settingsService,INotificationService notificationService
            , IUserProfileService userProfile, IDialogService dialogService, ILoadingPageService lodingPageService) : base(navigationService, pageDialogService, userDialogs, settingsService, dialogService,lodingPageService)
        {
            _settingsService= settingsService;
            _notificationService = notificationService;

            // Only a value of exactly zero maps to empty here, while LoadData maps any count not
            // above zero to empty. A stored -1 would show as "-1" through this message but as
            // empty after LoadData.
            MessagingCenter.Subscribe<App>(this, "TeacherNotification", (sender) =>
            {
                if( _settingsService.NotificationCountSetting == 0)
                {
                    NotificationCount = string.Empty;
                    
                }
                else
                {
                    NotificationCount = _settingsService.NotificationCountSetting.ToString();
                   
                }
                if (_settingsService.InvitationCountSetting == 0)
                {
                    InvitationCount = string.Empty;
                   
                }
                else
                {
                    InvitationCount = _settingsService.InvitationCountSetting.ToString();
                }
            });
            // Clears the badge and the stored count together, so a later TeacherNotification
            // message, which reads only the stored count, does not bring the old number back.
            MessagingCenter.Subscribe<NotificationPageViewModel>(this, "RemoveNotificationCounter", (sender) =>
            {
                NotificationCount  = string.Empty;
                _settingsService.NotificationCountSetting= 0;

            });
            // The same pairing for invitations: badge text and stored count are cleared together.
            MessagingCenter.Subscribe<InvitationsPageViewModel>(this, "RemoveInvitationCounter", (sender) =>
            {
                InvitationCount = string.Empty;
                _settingsService.InvitationCountSetting = 0;
                
            });
        }
        
        /// <summary>
        /// Fetches counts for the user id held in settings. A null result leaves both badges and
        /// both stored counts as they were.
        /// </summary>
        private async Task LoadData()
        {
            // Any exception from the service call or from applying the values is caught and
            // dropped with no message, leaving the earlier badges in place.
            try
            {
                var cancellation = new System.Threading.CancellationTokenSource();
                var result = await _notificationService.GetNotificationInvitationNo(_settingsService.UserIdSetting, cancellation.Token);
                if (result != null)
                {
                    // The counts are stored before the badges are updated, so the
                    // TeacherNotification handler, which reads only these settings, later shows
                    // the same numbers.
                    _settingsService.InvitationCountSetting = result.InvitationNo;
                    _settingsService.NotificationCountSetting = result.NotificationNo;
                    if (result.InvitationNo > 0)
                    {
                        InvitationCount = result.InvitationNo.ToString();
                    }
                    else
                    {
                        InvitationCount = string.Empty;
                    }
                    if (result.NotificationNo > 0)
                    {
                        NotificationCount = result.NotificationNo.ToString();
                    }
                    else
                    {
                        NotificationCount = string.Empty;
                    }

                }

            }
            catch (Exception)
            {

            }

        }
        /// <summary>
        /// Runs on every appearance, so the counts are fetched again each time the tab comes back
        /// into view. OnAppearing does not wait for the fetch to finish.
        /// </summary>
        public override void OnAppearing()
        {
            TaskMonitor.Create(RunSafe(LoadData()));
        }
    }
}
