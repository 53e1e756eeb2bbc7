// Stand-in for Plugin.GoogleClient: the static entry point, the service behind it and the
// Android-side manager calls.
// Plain stand-in: no Google; it answers as a user who cancels the sign-in.
using System;
using System.Threading.Tasks;
using Plugin.GoogleClient.Shared;

namespace Plugin.GoogleClient
{
    public static class CrossGoogleClient
    {
        public static IGoogleClientManager Current => GoogleClientManager.Instance;
    }

    public class GoogleClientManager : IGoogleClientManager
    {
        public static GoogleClientManager Instance { get; } = new GoogleClientManager();

        /// <summary>On Android this took the activity and client ids; here there is nothing to set up.</summary>
        public static void Initialize(object activity, string serverClientId = null, string clientId = null,
                                      string[] scopes = null, int requestCode = 9637)
        {
        }

        /// <summary>On Android this took the sign-in screen's result; here none comes back.</summary>
        public static void OnAuthCompleted(int requestCode, object resultCode, object data)
        {
        }

        public string AccessToken => string.Empty;

        public event EventHandler<GoogleClientResultEventArgs<GoogleUser>> OnLogin;

        public void Logout()
        {
        }

        public Task LoginAsync()
        {
            OnLogin?.Invoke(this, new GoogleClientResultEventArgs<GoogleUser>(null, GoogleActionStatus.Canceled, "The user canceled the Google sign-in."));
            return Task.CompletedTask;
        }
    }
}
