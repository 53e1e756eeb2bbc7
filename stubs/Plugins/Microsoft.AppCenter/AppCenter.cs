// Stand-in for Microsoft.AppCenter: starting the AppCenter services.
// Plain stand-in: nothing is started and nothing is sent anywhere.
using System;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        public static void Start(string appSecret, params Type[] services)
        {
        }
    }
}
