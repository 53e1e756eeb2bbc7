/*
 * Declares one call that logs a named event with optional string key-value parameters.
 */
using System.Collections.Generic;

namespace Evvotix.Services.Interfaces.TrackEvents
{
    public interface IAppsFlyersService
    {

        void LogEvent(string eventName, Dictionary<string, string> parameters = null);

    }
}
