using System.Collections.Generic;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.LogService;
using Evvotix.Services.Interfaces.TrackEvents;

namespace Evvotix.Services.Data.TrackEvents
{
    /// <summary>
    /// Records where a subscription started (the id of an "appsubscription" link) and the steps
    /// that follow: click, request, success or failure, each sent as an event with the source.
    /// The source and Active are kept in the settings, so the next splash or log in still sees the
    /// link and sends the user to subscribe, once: the run that reads Active keeps it, the settings
    /// do not. A success or a failure ends it.
    /// </summary>
    public class TrackSubscriptionEvents : ITrackSubscriptionEvents
    {
        private const string ActiveKey = "SubscriptionLinkActive";
        private const string SourceKey = "SubscriptionLinkSource";

        private readonly ISettingsService _settingsService;
        private readonly ICloudLogService _cloudLogService;

        public TrackSubscriptionEvents(ISettingsService settingsService, ICloudLogService cloudLogService)
        {
            _settingsService = settingsService;
            _cloudLogService = cloudLogService;
        }

        /// <summary>
        /// True from the moment a subscription link opened the app until the subscription
        /// succeeds or fails.
        /// </summary>
        public bool Active
        {
            get
            {
                if (_settingsService.GetItem(ActiveKey) == bool.TrueString)
                {
                    _settingsService.AddItem(ActiveKey, bool.FalseString);
                    active = true;
                }
                return active;
            }
            set => _settingsService.AddItem(ActiveKey, (active = value).ToString());
        }
        private bool active;

        /// <summary>
        /// The link's id, as the source of the events that follow.
        /// </summary>
        private string Source => _settingsService.GetItem(SourceKey);

        public void InitializeParamters(string source)
        {
            _settingsService.AddItem(SourceKey, source);
            Active = true;
        }

        public void SubscriptionClick(string EventName = "Subscribe_Click")
        {
            Track(EventName, new Dictionary<string, string>());
        }

        public void InitialSubscription(string ServiceProvider, string ProductName, string NetworkOpertor, string EventName = "Subscribe_Request")
        {
            Track(EventName, new Dictionary<string, string>
            {
                { "ServiceProvider", ServiceProvider ?? string.Empty },
                { "ProductName", ProductName ?? string.Empty },
                { "NetworkOperator", NetworkOpertor ?? string.Empty }
            });
        }

        public void SuccessSubscription(string EventName = "Subscription_Success")
        {
            Track(EventName, new Dictionary<string, string>());
            Active = false;
        }

        public void FailSubscription(string EventName = "Subscription_Failed")
        {
            Track(EventName, new Dictionary<string, string>());
            Active = false;
        }

        private void Track(string eventName, Dictionary<string, string> properties)
        {
            if (Active && !string.IsNullOrEmpty(Source))
            {
                properties["Source"] = Source;
            }
            _cloudLogService.LogEvent(eventName, properties);
        }
    }
}
