/*
 * Declares Refit bindings for push tokens, parent-kid invitations and notifications. The user
 * token can be posted as a form or sent by GET. The notification list and the count of new
 * notifications are plain GETs.
 */
using Refit;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Evvotix.DTO;
using Evvotix.DTO.Refit;

namespace Evvotix.Services.RefitAPI
{
    [Headers("Accept: "+Constants.Header.Key)]
    public interface INotificationApi
    {

        [Headers("Content-Type: application/x-www-form-urlencoded")]
        [Post("/LMS.asmx/LMS_UpdateUserToken")]
        Task<HttpResponseMessage> Post_User_Token([Body(BodySerializationMethod.UrlEncoded)]LMS_UpdateToken model);

        /// <summary>
        /// GET twin of Post_User_Token on the same endpoint. Only this one takes a cancellation
        /// token.
        /// </summary>
        [Get("/LMS.asmx/LMS_UpdateUserToken")]
        Task<HttpResponseMessage> LMS_UpdateUserToken(string UserId, string Token,CancellationToken cancellationToken);

        [Headers("Content-Type: application/x-www-form-urlencoded")]
        [Post("/LMS.asmx/LMS_ParentKidInvitation")]
        Task<HttpResponseMessage> Post_Parent_Invitation([Body(BodySerializationMethod.UrlEncoded)]LMS_ParentKidInvitation model);


        [Get("/LMS.asmx/LMS_GetNotificationList")]
        Task<HttpResponseMessage> LMS_GetNotificationList(string UserId);

        [Get("/LMS.asmx/LMS_GetNewNotificationNo")]
        Task<HttpResponseMessage> LMS_GetNewNotificationNo(string UserId);
    }
}
