/*
 * Declares a Refit GET for a user's progress timeline report. It takes no cancellation token.
 */
using Refit;
using System.Net.Http;
using System.Threading.Tasks;
using Evvotix.DTO;

namespace Evvotix.Services.RefitAPI
{
    [Headers("Accept: "+Constants.Header.Key)]
    public interface IStudentTimelineAPI
    {
        [Get("/LMS.asmx/LMS_GetProgressTimeLineReport")]
        Task<HttpResponseMessage> LMS_GetProgressTimeLineReport(string UserId);
    }
}
