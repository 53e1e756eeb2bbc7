/*
 * Declares Facebook event logging; it shares its name with Authentication.IFacebookService, so
 * code importing both namespaces must qualify one.
 */
using System.Collections.Generic;

namespace Evvotix.Services.Interfaces.Events
{
    public interface IFacebookService
    {
        void Initialize();

        void LogEvent(string eventName, Dictionary<object, object> parameters = null);
    }
}
