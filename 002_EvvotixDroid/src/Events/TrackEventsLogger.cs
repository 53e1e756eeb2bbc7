using System.Collections.Generic;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.TrackEvents;

namespace Evvotix.Droid
{
    /// <summary>
    /// Stand-in for the Kochava, AppsFlyer and Firebase analytics SDKs' event logging: events are
    /// kept in memory, none is sent.
    /// </summary>
    public class TrackEventsLogger : IKochavaService, IAppsFlyersService, IFirebaseAnalyticsService
    {
        public static readonly List<string> Events = new List<string>();

        public void LogEvent(string eventName, Dictionary<string, string> parameters = null)
        {
            lock (Events)
                Events.Add(eventName);
        }

        public void SendEvent(string eventId)
        {
            LogEvent(eventId);
        }

        public void SendEvent(string eventId, string paramName, string value)
        {
            LogEvent(eventId, new Dictionary<string, string> { { paramName, value } });
        }

        public void SendEvent(string eventId, IDictionary<string, string> parameters)
        {
            LogEvent(eventId);
        }
    }
}
