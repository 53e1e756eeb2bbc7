using System;
using System.Collections.Generic;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Evvotix.Services.Interfaces.LogService;

namespace Evvotix.Services.Data.LogService
{
    /// <summary>
    /// Sends events and handled errors to App Center: Analytics for events, Crashes for errors.
    /// </summary>
    public class CloudLogService : ICloudLogService
    {
        public CloudLogService()
        {
        }

        /// <summary>
        /// Starts App Center with the app secret ("ios=...;android=...;") and both services.
        /// </summary>
        public void Initialize(string secretKey)
        {
            AppCenter.Start(secretKey, typeof(Analytics), typeof(Crashes));
        }

        public void LogEvent(string name, Dictionary<string, string> properties = null)
        {
            Analytics.TrackEvent(name, properties);
        }

        public void LogError(Exception ex, Dictionary<string, string> properties = null)
        {
            Crashes.TrackError(ex, properties);
        }
    }
}
