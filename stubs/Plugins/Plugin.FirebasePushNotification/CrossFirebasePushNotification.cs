// Stand-in for Plugin.FirebasePushNotification: the static entry point, the service behind it and
// the Android-side manager calls.
// Plain stand-in: no Firebase; the device has a token from the start, and a host delivers token
// refreshes and the notifications that arrive while the app runs through the Raise methods.
using System;
using System.Collections.Generic;

namespace Plugin.FirebasePushNotification
{
    public static class CrossFirebasePushNotification
    {
        public static IFirebasePushNotification Current => FirebasePushNotificationManager.Instance;
    }

    public class FirebasePushNotificationManager : IFirebasePushNotification
    {
        /// <summary>The one service, also behind CrossFirebasePushNotification.Current.</summary>
        public static FirebasePushNotificationManager Instance { get; } = new FirebasePushNotificationManager();

        /// <summary>
        /// On Android this raised OnNotificationOpened when the activity was started from a
        /// notification; here no notification starts the activity.
        /// </summary>
        public static void ProcessIntent(object activity, object intent, bool enableDelayedResponse = true)
        {
        }

        /// <summary>The token a device starts with (on a phone the plugin has one when the app starts).</summary>
        private const string StartToken = "device-token-start";

        public string Token { get; private set; } = StartToken;

        public event EventHandler<FirebasePushNotificationTokenEventArgs> OnTokenRefresh;

        public event EventHandler<FirebasePushNotificationDataEventArgs> OnNotificationReceived;

        public event EventHandler<FirebasePushNotificationResponseEventArgs> OnNotificationOpened;

        public event EventHandler<FirebasePushNotificationResponseEventArgs> OnNotificationAction;

        public event EventHandler<FirebasePushNotificationDataEventArgs> OnNotificationDeleted;

        public void Subscribe(string topic)
        {
        }

        /// <summary>
        /// For a host that runs the app again in the same process: forgets the subscribers and a
        /// refreshed token, as a new process starts without them.
        /// </summary>
        public void Reset()
        {
            OnTokenRefresh = null;
            OnNotificationReceived = null;
            OnNotificationOpened = null;
            OnNotificationAction = null;
            OnNotificationDeleted = null;
            Token = StartToken;
        }

        /// <summary>Sets a new device token and tells the subscribers.</summary>
        public void RaiseTokenRefresh(string token)
        {
            Token = token ?? string.Empty;
            OnTokenRefresh?.Invoke(this, new FirebasePushNotificationTokenEventArgs(Token));
        }

        /// <summary>Delivers a notification that arrives while the app runs.</summary>
        public void RaiseNotificationReceived(IDictionary<string, object> data)
        {
            OnNotificationReceived?.Invoke(this, new FirebasePushNotificationDataEventArgs(data));
        }
    }
}
