/*
 * Declares Refit GETs that list a user's invitations and act on one. Action is an int code sent as
 * a query value along with the invitation id.
 */
using Refit;
using System.Net.Http;
using System.Threading.Tasks;
using Evvotix.DTO;

namespace Evvotix.Services.RefitAPI
{
    [Headers("Accept: "+Constants.Header.Key)]
    public interface IInvitationAPI
    {
        [Get("/LMS.asmx/LMS_ActionOnInvitation")]
        Task<HttpResponseMessage> LMS_ActionOnInvitation(string userId, int invitationId, int Action);

        [Get("/LMS.asmx/LMS_GetInvitationList")]
        Task<HttpResponseMessage> LMS_GetInvitationList(string UserId);
    }
}
