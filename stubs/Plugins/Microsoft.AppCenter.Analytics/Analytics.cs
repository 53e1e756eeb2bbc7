// Stand-in for Microsoft.AppCenter.Analytics: tracking named events.
// Plain stand-in: events are dropped instead of being sent.
using System.Collections.Generic;

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
        public static void TrackEvent(string name, IDictionary<string, string> properties = null)
        {
        }
    }
}
