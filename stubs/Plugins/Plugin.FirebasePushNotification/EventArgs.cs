// Stand-in for Plugin.FirebasePushNotification: the data its events carry.
// Plain stand-in: value holders.
using System;
using System.Collections.Generic;

namespace Plugin.FirebasePushNotification
{
    public class FirebasePushNotificationTokenEventArgs : EventArgs
    {
        public FirebasePushNotificationTokenEventArgs(string token)
        {
            Token = token;
        }

        public string Token { get; }
    }

    public class FirebasePushNotificationDataEventArgs : EventArgs
    {
        public FirebasePushNotificationDataEventArgs(IDictionary<string, object> data)
        {
            Data = data ?? new Dictionary<string, object>();
        }

        /// <summary>The notification's payload, e.g. "body", "key1".</summary>
        public IDictionary<string, object> Data { get; }
    }

    public class FirebasePushNotificationResponseEventArgs : EventArgs
    {
        public IDictionary<string, object> Data { get; } = new Dictionary<string, object>();

        /// <summary>The action the user chose; empty when the notification itself was opened.</summary>
        public string Identifier { get; } = string.Empty;
    }
}
