/*
 * Keeps the student home tab's notification and invitation badge counts as text, empty whenever a
 * count is zero. GetData fetches both counts from the notification service when the page
 * initializes and stores positive values in the settings service. A "StudentNotification" message
 * from App re-reads those stored settings. "RemoveNotificationCounter" and
 * "RemoveInvitationCounter" messages from the notification and invitation pages clear a badge and
 * zero its setting. Separately, each appearance asks the rewards service for pending rewards and
 * shows a popup when there are any.
 */
using Evvotix.DTO;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Notification;
using Evvotix.Services.Interfaces.Student;
using Evvotix.Views.PopUps;
using Acr.UserDialogs;
using Prism.Navigation;
using Prism.Services;
using Rg.Plugins.Popup.Services;
using Prism.Commands;
using Prism.Services.Dialogs;
using Sharpnado.Tasks;
using Xamarin.Forms;
using System;
using System.Threading;
using System.Threading.Tasks;
using Evvotix.Services.Interfaces.UserProfile;

namespace Evvotix.ViewModels.Student
{
    public class StudentHomeTabPageViewModel : ViewModelBase
    {
        /// <summary>
        /// Bound badge text: a number such as "3", or an empty string rather than "0" when the
        /// count is zero.
        /// </summary>
        private string _NotificationCount;
        private string _InvitationCount;
        private ISettingsService settingsService;
        private IStudentRewards studentRewards;
        private INotificationService notificationService;

        public string NotificationCount
        {
            get => _NotificationCount;
            set
            {
                // Returning before SetProperty means that assigning the same text again raises no
                // change notification.
                if (string.Equals(_NotificationCount, value, StringComparison.Ordinal))
                    return;

                SetProperty(ref _NotificationCount, value);
            }
        }

        public string InvitationCount
        {
            get => _InvitationCount;
            set
            {
                if (string.Equals(_InvitationCount, value, StringComparison.Ordinal))
                    return;

                SetProperty(ref _InvitationCount, value);
            }
        }

        /// <summary>
        /// The service wrappers raise a property change when assigned; the constructor assigns each
        /// of them once.
        /// </summary>
        public ISettingsService _settingsService
        {
            get => settingsService;
            set
            {
                if (Equals(settingsService, value)) return;
                settingsService = value;
                OnPropertyChanged();
            }
        }

        public IStudentRewards _studentRewards
        {
            get => studentRewards;
            set
            {
                if (Equals(studentRewards, value)) return;
                studentRewards = value;
                OnPropertyChanged();
            }
        }

        public INotificationService _notificationService
        {
            get => notificationService;
            set
            {
                if (Equals(notificationService, value)) return;
                notificationService = value;
                OnPropertyChanged();
            }
        }

        public StudentHomeTabPageViewModel(INavigationService navigationService,
         IPageDialogService pageDialogService,
         IUserDialogs userDialogs,
         ISettingsService settingsService,
         INotificationService notificationService,
         IUserProfileService userProfile,
         IDialogService dialogService,
         ILoadingPageService lodingPageService,
         IStudentRewards studentRewards)
            : base(navigationService, pageDialogService, userDialogs, settingsService, dialogService, lodingPageService)
        {
            // These assignments go through the property setters, so each one raises a change
            // notification; the base constructor has already received the same settings service.
            _settingsService = settingsService;
            _studentRewards = studentRewards;
            _notificationService = notificationService;

            // The handler re-reads the counts from the settings service rather than from the
            // message, so it shows whatever GetData or the removal handlers last stored.
            MessagingCenter.Subscribe<App>(this, "StudentNotification", (sender) =>
            {
                // The badge properties are bound, so the update is marshalled to the main thread
                // in case the message is sent from elsewhere.
                Device.BeginInvokeOnMainThread(() =>
                {
                    // For example, a stored count of 0 gives "" and a stored count of 5 gives "5".
                    if (_settingsService.NotificationCountSetting == 0)
                    {
                        NotificationCount = string.Empty;
                    }
                    else
                    {
                        NotificationCount = _settingsService.NotificationCountSetting.ToString();
                    }
                    
                    // Invitations follow the same rule: a stored 0 gives "" and any other value is
                    // shown as its digits.
                    if (_settingsService.InvitationCountSetting == 0)
                    {
                        InvitationCount = string.Empty;
                        return;
                    }
                    else
                    {
                        InvitationCount = _settingsService.InvitationCountSetting.ToString();
                    }
                });
            });

          

            MessagingCenter.Subscribe<NotificationPageViewModel>(this, "RemoveNotificationCounter", (sender) =>
            {
                // This clears both the visible badge and the stored count, so a later
                // "StudentNotification" message reads 0 and keeps the badge empty.
                NotificationCount = string.Empty;
                _settingsService.NotificationCountSetting = 0;
            });

            MessagingCenter.Subscribe<InvitationsPageViewModel>(this, "RemoveInvitationCounter", (sender) =>
            {
                // The invitation badge and its stored count are reset together, the same way as
                // the notification counter.
                InvitationCount = string.Empty;
                _settingsService.InvitationCountSetting = 0;
            });
        }

        private async Task GetStudentRewards()
        {
            try
            {
                // The token source is never cancelled, so the request runs until it completes or
                // fails.
                CancellationTokenSource ctsr = new CancellationTokenSource();
                var result = await _studentRewards.GetStudentReward(_settingsService.UserIdSetting, ctsr.Token);
                // Any failure, such as a null result or a missing Rewards list, ends in the empty
                // catch, and then no popup is shown.
                if (result.Rewards.Count > 0)
                {
                    TransparentPopup popup = new TransparentPopup();
                    // The popup is pushed without animation.
                    await PopupNavigation.Instance.PushAsync(popup, false);
                }
            }
            catch (Exception)
            {
            }
        }  

        private async Task GetData()
        {
            try
            {
                CancellationTokenSource cts = new CancellationTokenSource();
                // A null result leaves both counters unchanged.
                NotificationInvitationCountDTO result = await _notificationService.GetNotificationInvitationNo(_settingsService.UserIdSetting, cts.Token);
                if (result != null)
                {
                    // A positive count is shown and stored for the "StudentNotification" handler.
                    // A zero or negative count clears the text but leaves the stored setting as it
                    // was.
                    if (result.InvitationNo > 0)
                    {
                        InvitationCount = result.InvitationNo.ToString();
                        _settingsService.InvitationCountSetting = result.InvitationNo;

                    }
                    else
                    {
                        InvitationCount = string.Empty;
                        // The removal message is sent with this view model as the sender type, so
                        // only subscribers registered for that sender type receive it.
                        MessagingCenter.Send<StudentHomeTabPageViewModel>(this, "RemoveInvitationCounter");
                    }

                    if (result.NotificationNo > 0)
                    {
                        NotificationCount = result.NotificationNo.ToString();
                        _settingsService.NotificationCountSetting = result.NotificationNo;
                    }
                    else
                    {
                        NotificationCount = string.Empty;
                        MessagingCenter.Send<StudentHomeTabPageViewModel>(this, "RemoveNotificationCounter");
                    }

                }   
            }
            catch (Exception)
            {
            }
        }
     
        
        public override void Initialize(INavigationParameters parameters)
        {
            // TaskMonitor.Create starts GetData without awaiting it, so Initialize returns before
            // the counts arrive; GetData catches its own exceptions.
            TaskMonitor.Create(GetData());
        }

        /// <summary>
        /// Each time the home shows (at start and on return), new rewards bring their popup.
        /// </summary>
        public override void OnAppearing()
        {
            TaskMonitor.Create(GetStudentRewards());
        }

    }
}
