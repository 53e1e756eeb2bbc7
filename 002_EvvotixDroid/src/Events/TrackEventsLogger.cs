using System.Collections.Generic;
using Evvotix.Services.Interfaces.TrackEvents;

namespace Evvotix.Droid
{
    /// <summary>
    /// Stand-in for the Kochava and AppsFlyer SDKs' event logging: events are kept in memory, none
    /// is sent.
    /// </summary>
    public class TrackEventsLogger : IKochavaService, IAppsFlyersService
    {
        public static readonly List<string> Events = new List<string>();

        public void LogEvent(string eventName, Dictionary<string, string> parameters = null)
        {
            lock (Events)
                Events.Add(eventName);
        }
    }
}
