// Stand-in for Google Play services (Android.Gms.Common availability check, Android.Gms.Security
// provider installer). Plain stand-in: the services are reported available; there is nothing to install.
using Android.Content;

namespace Android.Gms.Common
{
    public class ConnectionResult : Java.Lang.Object
    {
        public const int Success = 0;
    }

    public class GoogleApiAvailability : Java.Lang.Object
    {
        public static GoogleApiAvailability Instance { get; } = new GoogleApiAvailability();

        public int IsGooglePlayServicesAvailable(Context context)
        {
            return ConnectionResult.Success;
        }
    }
}

namespace Android.Gms.Security
{
    public static class ProviderInstaller
    {
        public static void InstallIfNeeded(Context context)
        {
        }
    }
}
