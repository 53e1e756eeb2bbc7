// Plain stand-in for the Kochava, AppsFlyer and Firebase analytics SDKs' event logging: events are
// dropped, none is sent.
using System.Collections.Generic;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.TrackEvents;

namespace Evvotix.Droid
{
    public class TrackEventsLogger : IKochavaService, IAppsFlyersService, IFirebaseAnalyticsService
    {
        public void LogEvent(string eventName, Dictionary<string, string> parameters = null)
        {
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
