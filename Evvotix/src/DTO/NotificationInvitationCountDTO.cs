/*
 * Holds two integer counts, for notifications and for invitations, with an Error.
 */
using Evvotix.Models;

namespace Evvotix.DTO
{
    public class NotificationInvitationCountDTO
    {
        public int NotificationNo { get; set; }
        public int InvitationNo { get; set; }
        public Error Error { get; set; }
    }
}
