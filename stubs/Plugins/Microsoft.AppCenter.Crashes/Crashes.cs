// Stand-in for Microsoft.AppCenter.Crashes: reporting handled errors.
// Plain stand-in: errors are recorded in a list instead of being sent.
using System;
using System.Collections.Generic;

namespace Microsoft.AppCenter.Crashes
{
    public class TrackedError
    {
        public TrackedError(Exception exception, IDictionary<string, string> properties)
        {
            Exception = exception;
            Properties = properties;
        }

        public Exception Exception { get; }

        public IDictionary<string, string> Properties { get; }
    }

    public static class Crashes
    {
        /// <summary>Every tracked error, oldest first; lock it to read while the app runs.</summary>
        public static List<TrackedError> Errors { get; } = new List<TrackedError>();

        public static void TrackError(Exception exception, IDictionary<string, string> properties = null)
        {
            lock (Errors)
            {
                Errors.Add(new TrackedError(exception, properties));
            }
        }
    }
}
