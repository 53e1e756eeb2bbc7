/*
 * A logging service with an Initialize that takes a key, plus event and exception logging that
 * each accept an optional string property map.
 */
using System.Collections.Generic;

namespace Evvotix.Services.Interfaces.LogService
{
    public interface ICloudLogService
    {
        void Initialize(string secretKey);
        void LogEvent(string name, Dictionary<string, string> properties = null);
        void LogError(System.Exception ex, Dictionary<string, string> properties = null);
    }
}
