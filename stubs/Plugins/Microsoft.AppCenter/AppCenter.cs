// Stand-in for Microsoft.AppCenter: starting the AppCenter services.
// Plain stand-in: nothing is sent anywhere; it keeps the services it was started with.
using System;
using System.Collections.Generic;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        private static readonly List<Type> services = new List<Type>();

        /// <summary>The services named to Start, e.g. Analytics and Crashes.</summary>
        public static IReadOnlyList<Type> StartedServices
        {
            get
            {
                lock (services)
                {
                    return services.ToArray();
                }
            }
        }

        public static void Start(string appSecret, params Type[] services)
        {
            lock (AppCenter.services)
            {
                AppCenter.services.AddRange(services ?? Array.Empty<Type>());
            }
        }
    }
}
