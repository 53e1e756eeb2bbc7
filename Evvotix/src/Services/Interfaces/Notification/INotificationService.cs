/*
 * Updates a user's token on the server, reads a user's notifications and invitation count, and
 * sends parent-kid invitations.
 */
using Evvotix.DTO;
using Evvotix.DTO.Refit;
using System.Threading;
using System.Threading.Tasks;

namespace Evvotix.Services.Interfaces.Notification
{
    public interface INotificationService
    {
        /// <summary>
        /// The token can be updated in three ways: with no arguments, through UserTokenAlternative
        /// with only a UserId, or with both a UserId and a Token. All three return
        /// UpdateNotificationResponseDTO.
        /// </summary>
        Task<UpdateNotificationResponseDTO> UpdateUserToken();

        Task<UpdateNotificationResponseDTO> UpdateUserTokenAlternative(string UserId);

        Task<UpdateNotificationResponseDTO> UpdateUserToken(string UserId, string Token);
        Task<ParentKidInvitationDTO> ParentKidInvitation(LMS_ParentKidInvitation model, CancellationToken cancellationToken);
        Task<NotificationListDTO> GetNotification(string UserId, CancellationToken cancellationToken);
        Task<NotificationInvitationCountDTO> GetNotificationInvitationNo(string UserId, CancellationToken cancellationToken);
    }
}
