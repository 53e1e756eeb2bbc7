using Android.OS;
using Evvotix.Services.Interfaces;

namespace Evvotix.Droid
{
    /// <summary>
    /// Where the app's web pages find their files on Android (the APK's assets), and the app and
    /// OS versions.
    /// </summary>
    public class BaseUrl : IBaseUrl
    {
        public string Get()
        {
            return "file:///android_asset/";
        }

        public string GetAppVersion()
        {
            return typeof(App).Assembly.GetName().Version.ToString(3);
        }

        public string GetOsVersion()
        {
            return Build.VERSION.Release;
        }
    }
}
