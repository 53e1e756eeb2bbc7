using Plugin.DeviceOrientation.Abstractions;
using Plugin.FirebasePushNotification;
using Prism;
using Prism.Ioc;
using Prism.Unity;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Evvotix.DTO;
using Evvotix.Helpers;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.LogService;
using Evvotix.Services.Interfaces.Notification;
using Evvotix.Services.Interfaces.TrackEvents;
using Evvotix.Styles;
using Evvotix.Views;
using System;
using System.Threading.Tasks;
using StudentRoles = Evvotix.Models.UserRole;

namespace Evvotix
{
    /// <summary>
    /// Event data that pairs a notification title with its message text.
    /// </summary>
    public class NotificationEventArgs : EventArgs
    {
        public string Title { get; set; }
        public string Message { get; set; }
    }

    public partial class App : PrismApplication
    {
        #region Properties.
        public ISettingsService _settingsService;
        public INotificationService _notificationService;
        public IAppConfig _appConfig;
        public ITrackSubscriptionEvents _trackEvents;
        public IConnectionService _connectionService;
        public IRemoteConfigurationService _remoteConfiguration;
        #endregion

        #region Constructor.
        /// <summary>
        /// Delegates to the main constructor with no platform initializer.
        /// </summary>
        public App() : this(null) { }

        public App(IPlatformInitializer initializer) : base(initializer)
        {
            CrossFirebasePushNotification.Current.OnNotificationOpened += (s, p) =>
            {
                foreach (var data in p.Data)
                {
                }
                // A non-empty identifier means the notification was opened through an action;
                // otherwise the payload keys decide the branch.
                if (!string.IsNullOrEmpty(p.Identifier))
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                    });
                }
                else
                {
                    // Checked only without an identifier, and "color" wins over the iOS-style
                    // "aps.alert.title" key.
                    if (p.Data.ContainsKey("color"))
                    {
                        Device.BeginInvokeOnMainThread(() =>
                        {
                        });
                    }
                    else if (p.Data.ContainsKey("aps.alert.title"))
                    {
                        Device.BeginInvokeOnMainThread(() =>
                        {
                        });
                    }
                }
            };
        }
        #endregion

        #region Events.
        protected async override void OnInitialized()
        {
            InitializeComponent();

            // Must be set before any Barrel use, including by the services resolved below, so
            // everything is cached under this application id.
            MonkeyCache.FileStore.Barrel.ApplicationId = "GalleMexCache";

            // These fields are read by the handlers attached in OnStart and by link handling, so
            // they must be resolved first.
            _notificationService = Container.Resolve<INotificationService>();
            _appConfig = Container.Resolve<IAppConfig>();
            _connectionService = Container.Resolve<IConnectionService>();
            _trackEvents = Container.Resolve<ITrackSubscriptionEvents>();
            _settingsService = Container.Resolve<ISettingsService>();
            _remoteConfiguration = Container.Resolve<IRemoteConfigurationService>();
            // The splash page is wrapped in a NavigationPage so later pages can be pushed onto its
            // stack.
            await NavigationService.NavigateAsync("NavigationPage/SplashScreenPage");
        }

        protected override void OnStart()
        {
            Container.Resolve<ICloudLogService>().Initialize("ios=<ios-app-secret>;android=<android-app-secret>;");

            // Subscribes to the "general" topic on every start.
            CrossFirebasePushNotification.Current.Subscribe("general");
            CrossFirebasePushNotification.Current.OnTokenRefresh += (s, p) =>
            {
                // The new token is stored before the server update is attempted.
                _settingsService.TokenSetting = p.Token;

                try
                {
                    // Blocks this handler until the update finishes; a failure surfaces as an
                    // AggregateException and is caught below.
                    var result = Task.Run(async () => await _notificationService.UpdateUserToken()).Result.ErrorCode;
                }
                catch (Exception ex)
                {
                }
            };
            // The token can still be empty before registration completes, and only a non-empty one
            // replaces the stored value.
            if (!string.IsNullOrEmpty(CrossFirebasePushNotification.Current.Token))
            {

                _settingsService.TokenSetting = CrossFirebasePushNotification.Current.Token;
            }

            CrossFirebasePushNotification.Current.OnNotificationReceived += (s, p) =>
            {
                var ReciverKey = string.Empty;

                try
                {
                    ReciverKey = string.Empty;
                    // Only notifications with a body, under either the plain or the iOS-style key,
                    // update counters or alert pages.
                    if (p.Data.ContainsKey("body") || p.Data.ContainsKey("aps.alert.body"))
                    {
                        // Counter updates and MessagingCenter sends run on the main thread.
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            if (p.Data.ContainsKey("key1"))
                            {
                                var key1 = p.Data["key1"] as string;
                                // Values of key1 other than the two cases leave both counters
                                // unchanged.
                                switch (key1)
                                {
                                    case "Notification":
                                        {
                                            _settingsService.NotificationCountSetting += 1;
                                            break;
                                        }
                                    case "Invitation":
                                        {
                                            _settingsService.InvitationCountSetting += 1;
                                            break;
                                        }
                                }
                                MessagingCenter.Send(this, ReciverKey); 

                            }

                            // The role id is kept as a string that holds the role's integer value;
                            // a role matching no case sends no role message.
                            if (!string.IsNullOrEmpty(_settingsService.RoleIdSetting))
                            {
                                switch (Convert.ToInt32(_settingsService.RoleIdSetting))
                                {
                                    case ((int)StudentRoles.Student):
                                        {
                                            ReciverKey = "StudentNotification";
                                            MessagingCenter.Send(this, ReciverKey);
                                            break;
                                        }
                                    case ((int)StudentRoles.Parent):
                                        {
                                            ReciverKey = "ParentNotification";
                                            MessagingCenter.Send(this, ReciverKey);
                                            break;
                                        }
                                    case ((int)StudentRoles.Teacher):
                                        {
                                            ReciverKey = "TeacherNotification";
                                            MessagingCenter.Send(this, ReciverKey);
                                            break;
                                        }
                                    // Admins get the same message key as students.
                                    case ((int)StudentRoles.Admin):
                                        {
                                            ReciverKey = "StudentNotification";
                                            MessagingCenter.Send(this, ReciverKey);
                                            break;
                                        }
                                }
                            }
                        });
                    }
                }
                catch (Exception ex)
                {
                }
            };


            CrossFirebasePushNotification.Current.OnNotificationAction += (s, p) =>
            {
                if (!string.IsNullOrEmpty(p.Identifier))
                {
                    foreach (var data in p.Data)
                    {
                    }
                }
            };

            CrossFirebasePushNotification.Current.OnNotificationDeleted += (s, p) =>
            {
            };

        }

        protected override void OnAppLinkRequestReceived(Uri uri)
        {
            // Host matching is by suffix and ignores case, so subdomains also match.
            if (uri.Host.EndsWith("evvotix.example", StringComparison.OrdinalIgnoreCase))
            {
                if (uri.Segments != null)
                {
                    // A single path segment, as in "/appsubscription", gives the two segments "/"
                    // and "appsubscription".
                    if (uri.Segments.Length == 2)
                    {
                        var AppSection = uri.Segments[1].Replace("/", "");
                        // The id is the query text before the first "=": for "?abc123=1" the index
                        // is 7, giving "abc123"; "?=1" yields empty.
                        var AppSectionId = uri.Query.IndexOf("=") > 1 ? uri.Query.Substring(1, uri.Query.IndexOf("=") - 1) : string.Empty;

                        if (AppSection.ToLower() == "appsubscription" && !string.IsNullOrEmpty(AppSectionId))
                        {
                            _trackEvents.InitializeParamters(AppSectionId);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Public entry point, because the override above is protected.
        /// </summary>
        public void AppLinkRequest(Uri uri)
        {
            OnAppLinkRequestReceived(uri);
        }
        #endregion
    }
}
