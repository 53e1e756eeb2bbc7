/*
 * Backs the notification list. Each time the page appears, it sends a "RemoveNotificationCounter"
 * message through MessagingCenter and then loads the user's notifications in the background. A
 * response with ErrorCode 0 replaces Notifications and resets the stored notification count to 0.
 * Property changes are raised through ReactiveUI rather than Prism.
 */
using Acr.UserDialogs;

using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;

using ReactiveUI;

using Evvotix.Constant;
using Evvotix.DTO;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Notification;
using Evvotix.Services.Interfaces.UserProfile;

using Sharpnado.Tasks;

using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;

using Xamarin.Forms;

namespace Evvotix.ViewModels
{
    public class NotificationPageViewModel : ReactiveViewModelBase
    {
        #region Fields
        private INotificationService _notificationService1;
        private IUserProfileService _userprofile1;
        #endregion

        #region Proprites & setters
        /// <summary>
        /// A private notifying property over _notificationService1, set once in the constructor.
        /// </summary>
        private INotificationService _notificationService
        {
            get => _notificationService1;
            set
            {
                if (Equals(_notificationService1, value))
                {
                    return;
                }
                _notificationService1 = value;
                this.RaisePropertyChanged(nameof(_notificationService));
            }
        }
        public IUserProfileService _userprofile
        {
            get => _userprofile1;
            set
            {
                if (Equals(_userprofile1, value))
                {
                    return;
                }
                _userprofile1 = value;
                this.RaisePropertyChanged(nameof(_userprofile));
            }
        }
        /// <summary>
        /// Starts empty, so the view has a collection to bind to before the load finishes.
        /// </summary>
        private ObservableCollection<DTO.Listnotification> _notifications = new ObservableCollection<DTO.Listnotification>();
        public ObservableCollection<DTO.Listnotification> Notifications
        {
            get => _notifications;
            set
            {
                if (Equals(Notifications, value))
                {
                    return;
                }
                // RaiseAndSetIfChanged stores the value and raises Notifications when it differs,
                // and the next line raises the same name once more.
                this.RaiseAndSetIfChanged(ref _notifications, value);
                this.RaisePropertyChanged(nameof(Notifications));
            }
        }
        #endregion

        private async Task LoadNotificationList()
        {
            // A new token source is made for each load, and nothing in this class cancels it.
            var source = new CancellationTokenSource();
            // The request is made for the user id held in the settings service.
            NotificationListDTO notificationes = await _notificationService.GetNotification(SettingsService.UserIdSetting, source.Token);
            // Only ErrorCode 0 counts as success. Any other code leaves both the list and the
            // stored count as they were.
            if (notificationes.Error.ErrorCode == 0)
            {
                this.Notifications = new ObservableCollection<Listnotification>(notificationes.ListNotification);
                // The count is reset only after a successful load.
                this.SettingsService.NotificationCountSetting = 0;
            }
        }
        #region Constructor
        public NotificationPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService, IUserDialogs userDialogs, ISettingsService settingsService, INotificationService notificationService, IUserProfileService userProfile, IDialogService dialogService, ILoadingPageService lodingPageService) : base(navigationService, pageDialogService, userDialogs, settingsService, dialogService, lodingPageService)
        {
            _notificationService = notificationService;
            _userprofile = userProfile;
        }

        public override void OnAppearing()
        {
            // The message goes out before the load starts, so listeners clear the counter even if
            // the load later fails.
            MessagingCenter.Send<NotificationPageViewModel>(this, "RemoveNotificationCounter");
            // Because LoadNotificationList is called inside the Task.Run lambda, its synchronous
            // part also runs on the thread pool. TaskMonitor observes the task without OnAppearing
            // awaiting it.
            TaskMonitor.Create(Task.Run(() => RunSafe(LoadNotificationList(), default(CancellationToken), true, null)));
        }
        #endregion

    }
}
