// Stand-in for Plugin.FirebasePushNotification: the push service the app subscribes to.
// Plain stand-in: see FirebasePushNotificationManager.
using System;

namespace Plugin.FirebasePushNotification
{
    public interface IFirebasePushNotification
    {
        /// <summary>The device token; empty until one is delivered.</summary>
        string Token { get; }

        void Subscribe(string topic);

        event EventHandler<FirebasePushNotificationTokenEventArgs> OnTokenRefresh;

        event EventHandler<FirebasePushNotificationDataEventArgs> OnNotificationReceived;

        event EventHandler<FirebasePushNotificationResponseEventArgs> OnNotificationOpened;

        event EventHandler<FirebasePushNotificationResponseEventArgs> OnNotificationAction;

        event EventHandler<FirebasePushNotificationDataEventArgs> OnNotificationDeleted;
    }
}
