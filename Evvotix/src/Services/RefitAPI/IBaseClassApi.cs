/*
 * Declares a Refit GET for a user's class list. The cancellation token aborts the HTTP call and is
 * not sent as a query value.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Refit;

namespace Evvotix.Services.RefitAPI
{
    public interface IBaseClassApi
    {
        [Get("/LMS.asmx/LMS_GetClassesList")]
        Task<HttpResponseMessage> LMS_GetClassesList(string userId, CancellationToken cancellationToken);
    }
}
