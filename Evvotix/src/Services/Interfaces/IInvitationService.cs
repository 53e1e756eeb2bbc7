/*
 * Lists a user's invitations and applies an action to one invitation by id; the action is passed
 * as an int code and the result is an Error.
 */
using Evvotix.DTO;
using Evvotix.Models;
using System.Threading;
using System.Threading.Tasks;

namespace Evvotix.Services.Interfaces
{
    public interface IInvitationService
    {
        Task<Error> ActionOnInvitation(string userId, int invitationId, int Action, CancellationToken cancellationToken);

        Task<InvitationDTO> GetInvitationList(string UserId, CancellationToken cancellationToken);
    }
}
