using Android.App;
using Android.Content;
using Plugin.GoogleClient;

namespace Evvotix.Droid
{
    /// <summary>
    /// Google sign-in set-up on Android, over the Google client plugin (a sign-in stand-in here).
    /// </summary>
    public static class CustomGoogleClientManager
    {
        public static void Initialize(Activity activity, string serverClientId = null, string clientId = null, string[] scopes = null, int requestCode = 9637)
        {
            GoogleClientManager.Initialize(activity, serverClientId, clientId, scopes, requestCode);
        }

        public static void OnAuthCompleted(int requestCode, Result resultCode, Intent data)
        {
            GoogleClientManager.OnAuthCompleted(requestCode, resultCode, data);
        }
    }
}
