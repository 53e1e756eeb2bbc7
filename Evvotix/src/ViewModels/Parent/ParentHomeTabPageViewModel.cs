/*
 * Keeps the notification and invitation badge counts for the parent home tabs. Counts live in the
 * settings service, and each display string shows a number only when it is above zero, otherwise
 * an empty string. Three MessagingCenter subscriptions in the constructor either refresh both
 * badges from settings or clear one badge and its stored count. OnAppearing starts a background
 * fetch of fresh counts from the notification service.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using MonkeyCache.FileStore;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Evvotix.Services.Interfaces;
using Xamarin.Forms;
using Evvotix.Services.Interfaces.Notification;
using Evvotix.Services.Interfaces.UserProfile;
using Sharpnado.Tasks;
using Evvotix.DTO;

namespace Evvotix.ViewModels.Parent
{
    public class ParentHomeTabPageViewModel : ViewModelBase
    {

        private string _NotificationCount;
        public string NotificationCount
        {
            get { return _NotificationCount; }
            set {
                if (string.Equals(_NotificationCount, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetProperty(ref _NotificationCount, value);
              
            }
        }
        private string _InvitationCount;
        public string InvitationCount
        {
            get { return _InvitationCount; }
            set {
                if (string.Equals(_InvitationCount, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetProperty(ref _InvitationCount, value);
               
            }
        }

        /// <summary>
        /// Kept in its own field so the message handlers and LoadData can reach the settings after
        /// construction.
        /// </summary>
        ISettingsService settingsServiceField;
        public ISettingsService _settingsService {
            get
            {
                return settingsServiceField;
            }
            set
            {
                if (Equals(settingsServiceField, value))
                    return;
                settingsServiceField = value;
                OnPropertyChanged(nameof(_settingsService));
            }
        }
        
        INotificationService notificationServiceField;
        public INotificationService _notificationService {
            get
            {
                return notificationServiceField;
            }
            set
            {
                if (Equals(notificationServiceField, value))
                    return;
                notificationServiceField = value;
                OnPropertyChanged(nameof(_notificationService));
            }
        }
        
        public ParentHomeTabPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService, IUserDialogs userDialogs, ISettingsService settingsService
            , INotificationService notificationService,
            IUserProfileService userProfile, IDialogService dialogService
            , ILoadingPageService lodingPageService)
            : base(navigationService, pageDialogService, userDialogs, settingsService
                  , dialogService, lodingPageService)
        {
            _settingsService = settingsService;
            _notificationService = notificationService;



            // Sent with an App sender; rereads both stored counts, so a stored 3 shows "3" while 0
            // shows nothing.
            MessagingCenter.Subscribe<App>(this, "ParentNotification", sender =>
            {
                if (_settingsService.NotificationCountSetting > 0)
                {
                    NotificationCount = _settingsService.NotificationCountSetting.ToString();
                }
                else
                {
                    NotificationCount = string.Empty;
                }
                if (_settingsService.InvitationCountSetting > 0)
                {
                    InvitationCount = _settingsService.InvitationCountSetting.ToString();
                }
                else
                {
                    InvitationCount = string.Empty;
                }
            });

            // When NotificationPageViewModel sends this message, the badge and the stored
            // notification count are both reset to zero, so a later ParentNotification message
            // does not bring the count back.
            MessagingCenter.Subscribe<NotificationPageViewModel>(this, "RemoveNotificationCounter", sender =>
            {
                NotificationCount = string.Empty;
                _settingsService.NotificationCountSetting = 0;
            });
            // Same reset for invitations, triggered by InvitationsPageViewModel.
            MessagingCenter.Subscribe<InvitationsPageViewModel>(this, "RemoveInvitationCounter", sender =>
            {
                InvitationCount = string.Empty;
                _settingsService.InvitationCountSetting = 0;
            });
        }

        public override void OnAppearing()
        {
            // Runs LoadData on a thread-pool thread without awaiting it; TaskMonitor.Create
            // observes the task, and OnAppearing returns at once.
            TaskMonitor.Create(Task.Run(() =>
            {
               return LoadData();
            }));
        }

        /// <summary>
        /// Fetches both counts for the stored user id. A badge is refreshed only when its stored
        /// count is already above zero: then the server value is shown and saved. Otherwise the
        /// badge is cleared and the stored zero is kept, so a stored 0 with a server count of 5
        /// leaves the badge empty. A null result changes nothing, and any exception is discarded
        /// with the previous counts left as they were.
        /// </summary>
        private async Task LoadData()
        {
            try
            {
                // This token source is never cancelled, so the request runs until it completes or
                // fails.
                CancellationTokenSource cancellationToken = new CancellationTokenSource();
                var counts = await _notificationService.GetNotificationInvitationNo(_settingsService.UserIdSetting, cancellationToken.Token);
               
                if (counts != null)
                {
                    if (_settingsService.InvitationCountSetting > 0)
                    {
                        InvitationCount = counts.InvitationNo.ToString(); 
                        _settingsService.InvitationCountSetting =Convert.ToInt32(counts.InvitationNo);
                    }
                    else
                    {
                        InvitationCount = string.Empty; 
                    }
                    if (_settingsService.NotificationCountSetting > 0 )
                    {
                        NotificationCount = counts.NotificationNo.ToString(); 
                        _settingsService.NotificationCountSetting =Convert.ToInt32( counts.NotificationNo);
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
    }
}
