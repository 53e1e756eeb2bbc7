/*
 * Sends analytics events in three forms: by id alone, with one named parameter, or with a string
 * dictionary of parameters.
 */
using System.Collections.Generic;

namespace Evvotix.Services.Interfaces
{
    public interface IFirebaseAnalyticsService
    {
        void SendEvent(string eventId);

        void SendEvent(string eventId, string paramName, string value);
        void SendEvent(string eventId, System.Collections.Generic.IDictionary<string, string> parameters);
    }
}
