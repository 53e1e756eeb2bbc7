/*
 * Declares a Refit contract for subscription and account checks against an LMS web service, where
 * each call returns the raw HttpResponseMessage. Refit uses each CancellationToken to abort the
 * request rather than sending it as a query value.
 */
using Refit;
using System.Collections.Generic;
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
        /// The keys of the form dictionary are posted as url-encoded field names.
        /// </summary>
        [Post("/LMS.asmx/LMS_CreateSelahJoyAccount")]
        Task<HttpResponseMessage> LMS_CreateSelahJoyAccount([Body(BodySerializationMethod.UrlEncoded)] Dictionary<string, string> form,CancellationToken cancellationToken);

        [Get("/LMS.asmx/LMS_CheckSelahJoyAccount")]
        Task<HttpResponseMessage> LMS_CheckSelahJoyAccount(string UserId,CancellationToken cancellationToken);

        [Get("/LMS.asmx/LMS_GetSelahJoyAccount")]
        Task<HttpResponseMessage> LMS_GetSelahJoyAccount(string UserId,CancellationToken cancellationToken);
    }
}
