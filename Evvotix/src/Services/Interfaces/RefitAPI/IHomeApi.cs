/*
 * A Refit call for the home section items; it returns the raw response and honours the
 * cancellation token.
 */
using Refit;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Evvotix.Services.Interfaces.RefitAPI
{
    [Headers("Accept: API_KEY_PLACEHOLDER")]
    public interface IHomeApi
    {
        [Get("/LMS.asmx/LMS_GetHomeSectionItems")]
        Task<HttpResponseMessage> LMS_GetHomeSectionItems(CancellationToken cancellationToken);
    }
}
