// Stand-in for Microsoft.AppCenter.Crashes: reporting handled errors.
// Plain stand-in: errors are dropped instead of being sent.
using System;
using System.Collections.Generic;

namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
        public static void TrackError(Exception exception, IDictionary<string, string> properties = null)
        {
        }
    }
}
