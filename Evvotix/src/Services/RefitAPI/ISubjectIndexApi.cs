using Refit;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Evvotix.Constant;

namespace Evvotix.Services.RefitAPI
{
    [Headers("Accept: " + Constants.Header.Key)]
    public interface ISubjectIndexApi
    {
        /// <summary>
        /// The subject's units and lessons, with this user's progress on each lesson.
        /// </summary>
        [Get("/LMS.asmx/LMS_GetStudentSubjectIndex")]
        Task<HttpResponseMessage> LMS_GetStudentSubjectIndex(string UserId, string SubjectId, CancellationToken cancellationToken);
    }
}
