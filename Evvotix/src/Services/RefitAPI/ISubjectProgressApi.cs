using Refit;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Evvotix.Constant;

namespace Evvotix.Services.RefitAPI
{
    [Headers("Accept: " + Constants.Header.Key)]
    public interface ISubjectProgressApi
    {
        /// <summary>
        /// Progress of every subject of the given term; the query key is lower-case "term".
        /// </summary>
        [Get("/LMS.asmx/LMS_GetStudentSubjectProgressReport")]
        Task<HttpResponseMessage> LMS_GetStudentSubjectProgressReport(string UserId, int term, CancellationToken cancellationToken);
    }
}
