/*
 * Declares a cancellable Refit GET that fetches a user's new rewards as an unparsed
 * HttpResponseMessage.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Refit;
using Evvotix.DTO;

namespace Evvotix.Services.RefitAPI
{
    [Headers("Accept: " + Constants.Header.Key)]
    public interface IStudentRewardsAPI
    {
        [Get("/LMS.asmx/LMS_GetNewRewards")]
        Task<HttpResponseMessage> LMS_GetNewRewards(string UserId, CancellationToken cancellationToken);
    }
}
