/*
 * Declares cancellable Refit GETs for Joy School: check a user's subscription, and create, check
 * or read the linked SelahJoy account.
 */
using Refit;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Evvotix.DTO;

namespace Evvotix.Services.RefitAPI
{
    [Headers("Accept: "+Constants.Header.Key)]
    public interface IJoySchoolAPI
    {

        [Get("/LMS.asmx/LMS_CheckJoyUserSubscription")]
        Task<HttpResponseMessage> LMS_CheckJoyUserSubscription(string UserId,CancellationToken cancellationToken);

        /// <summary>
        /// The binding is a GET with no body, so all four fields go out as query-string values.
        /// </summary>
        [Get("/LMS.asmx/LMS_CreateSelahJoyAccount")]
        Task<HttpResponseMessage> LMS_CreateSelahJoyAccount(string UserId, string Email, string Password,string ParentName,CancellationToken cancellationToken);

        [Get("/LMS.asmx/LMS_CheckSelahJoyAccount")]
        Task<HttpResponseMessage> LMS_CheckSelahJoyAccount(string UserId,CancellationToken cancellationToken);

        [Get("/LMS.asmx/LMS_GetSelahJoyAccount")]
        Task<HttpResponseMessage> LMS_GetSelahJoyAccount(string UserId,CancellationToken cancellationToken);
    }
}
