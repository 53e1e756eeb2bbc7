// Plain stand-in for the Facebook SDK's app-event logging on Android: events are dropped, none
// is sent.
using System.Collections.Generic;
using Android.App;

namespace Evvotix.Droid
{
    public class FacebookService : Services.Interfaces.Events.IFacebookService
    {
        private readonly Activity _activity;

        public FacebookService(Activity activity)
        {
            _activity = activity;
        }

        public void Initialize()
        {
        }

        public void LogEvent(string eventName, Dictionary<object, object> parameters = null)
        {
        }
    }
}
