// Stand-in for Plugin.FacebookClient: the static entry point, the service behind it and the
// Android-side manager calls.
// Plain stand-in: no Facebook; it answers as a user who cancels the sign-in.
using System;
using System.Threading.Tasks;

namespace Plugin.FacebookClient
{
    public static class CrossFacebookClient
    {
        public static IFacebookClient Current => FacebookClientManager.Instance;
    }

    public class FacebookClientManager : IFacebookClient
    {
        public static FacebookClientManager Instance { get; } = new FacebookClientManager();

        /// <summary>On Android this took the activity; here there is nothing to set up.</summary>
        public static void Initialize(object activity)
        {
        }

        /// <summary>On Android this took the sign-in screen's result; here none comes back.</summary>
        public static void OnActivityResult(int requestCode, object resultCode, object intent)
        {
        }

        public bool IsLoggedIn => false;

        public event EventHandler<FBEventArgs<string>> OnUserData;

        public void Logout()
        {
        }

        public Task RequestUserDataAsync(string[] fields, string[] permissions)
        {
            OnUserData?.Invoke(this, new FBEventArgs<string>(null, FacebookActionStatus.Canceled, "The user canceled the Facebook sign-in."));
            return Task.CompletedTask;
        }
    }
}
