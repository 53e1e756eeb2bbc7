// Stand-in for Microsoft.AppCenter.Analytics: tracking named events.
// Plain stand-in: events are recorded in a list instead of being sent.
using System.Collections.Generic;

namespace Microsoft.AppCenter.Analytics
{
    public class TrackedEvent
    {
        public TrackedEvent(string name, IDictionary<string, string> properties)
        {
            Name = name;
            Properties = properties;
        }

        public string Name { get; }

        public IDictionary<string, string> Properties { get; }
    }

    public static class Analytics
    {
        /// <summary>Every tracked event, oldest first; lock it to read while the app runs.</summary>
        public static List<TrackedEvent> Events { get; } = new List<TrackedEvent>();

        public static void TrackEvent(string name, IDictionary<string, string> properties = null)
        {
            lock (Events)
            {
                Events.Add(new TrackedEvent(name, properties));
            }
        }
    }
}
