/*
 * Declares the same event logging as IAppsFlyersService, for Kochava.
 */
using System.Collections.Generic;

namespace Evvotix.Services.Interfaces.TrackEvents
{
    public interface IKochavaService
    {

        void LogEvent(string eventName, Dictionary<string, string> parameters = null);

    }
}
