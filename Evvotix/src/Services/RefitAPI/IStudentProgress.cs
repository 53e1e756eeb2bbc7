/*
 * Declares cancellable Refit GETs for a student's progress reports: the calendar report, a
 * per-subject chart report and the rewards list.
 */
using System.Net.Http;
using System.Threading.Tasks;
using Refit;
using System.Threading;
using Evvotix.DTO;

namespace Evvotix.Services.RefitAPI
{
    [Headers("Accept: "+Constants.Header.Key)]
    public interface IStudentProgress
    {
        /// <summary>
        /// The C# name drops the Report suffix, but the request still goes to
        /// LMS_GetProgressCalenderReport.
        /// </summary>
        [Get("/LMS.asmx/LMS_GetProgressCalenderReport")]
        Task<HttpResponseMessage> LMS_GetProgressCalender(string UserId, CancellationToken cancellationToken);

        [Get("/LMS.asmx/LMS_GetStudentSubjectBichartReport")]
        Task<HttpResponseMessage> LMS_GetStudentSubjectBichartReport(string UserId, CancellationToken cancellationToken);

        [Get("/LMS.asmx/LMS_GetStudentRewards")]
        Task<HttpResponseMessage> LMS_GetStudentRewards(string UserId, CancellationToken cancellationToken);
    }
}
