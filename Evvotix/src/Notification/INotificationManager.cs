/*
 * Contract for initializing, scheduling and receiving notifications. NotificationReceived is an
 * event that subscribers can handle, and ScheduleNotification returns an int.
 */
using System;

namespace Evvotix.Notification
{
    public interface INotificationManager
    {
        event EventHandler NotificationReceived;
        void Initialize();
        int ScheduleNotification(string title, string message);
        void ReceiveNotification(string title, string message);
    }
}
