/*
 * Pairs a list of notification entries with an Error. Each Listnotification wraps one Notification
 * and has its own AvatarImage beside the one inside Notification, so the two are separate values.
 * A Notification holds an id, actor and notifier, a title, an integer type, a body, IsNew and Seen
 * flags and a creation date.
 */
using System;
using System.Collections.Generic;
using Evvotix.Models;

namespace Evvotix.DTO
{
    public class NotificationListDTO
    {
        public List<Listnotification> ListNotification { get; set; }
        public Error Error { get; set; }
    }
    public class Listnotification
    {
        public Notification Notification { get; set; }

        public string AvatarImage { get; set; }

    }

    public class Notification
    {
        public string AvatarImage { get; set; }
        public string UserType { get; set; }

        public int Id { get; set; }

        public string Actor { get; set; }

        public string Notifier { get; set; }

        public string NotificationTitle { get; set; }

        public int NotificationType { get; set; }

        public string NotificationBody { get; set; }

        public bool IsNew { get; set; }

        public bool Seen { get; set; }

        public DateTime CreationDate { get; set; }
    }
}
