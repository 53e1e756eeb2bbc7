/*
 * Pairs a list of invitation records with an Error; each Listinvitation names a sender and a
 * receiver by id and display name and carries a name, description, integer Status and avatar image
 * text.
 */
using System.Collections.Generic;
using Evvotix.Models;

namespace Evvotix.DTO
{
    public class InvitationDTO
    {
        public List<Listinvitation> ListInvitation { get; set; }
        public Error Error { get; set; }
    }
    public class Listinvitation
    {
        public int InvitationId { get; set; }

        public string SenderId { get; set; }

        public string SenderName { get; set; }

        public string ReciverId { get; set; }

        public string ReciverName { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// Status is a bare integer; its values are not defined in these classes.
        /// </summary>
        public int Status { get; set; }


        public string AvatarImage { get; set; }


    }
}
