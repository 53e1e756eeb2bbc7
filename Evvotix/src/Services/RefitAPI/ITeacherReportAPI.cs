/*
 * Refit client with a single call: a teacher's activity counts per month for one activity type. It
 * is sent as query parameters with the Accept header from Constants.Header.Key.
 */
using Refit;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Evvotix.Constant;

namespace Evvotix.Services.RefitAPI
{
    [Headers("Accept: " + Constants.Header.Key)]
    public interface ITeacherReportAPI
    {
        /// <summary>
        /// ActivityTypeId 1 counts quizzes, 2 counts assignments.
        /// </summary>
        [Get("/LMS.asmx/LMS_GetTeacherMonthlyActivity")]
        Task<HttpResponseMessage> LMS_GetTeacherMonthlyActivity(string TeacherId, int ActivityTypeId, CancellationToken cancellationToken);
    }
}
