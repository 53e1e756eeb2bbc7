using Refit;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Evvotix.Constant;

namespace Evvotix.Services.RefitAPI
{
    /// <summary>
    /// Class membership calls: the teacher's view of a class's students and the student's own
    /// class activities. Parameter names are the query keys.
    /// </summary>
    [Headers("Accept: " + Constants.Header.Key)]
    public interface IStudyClassAPI
    {
        [Get("/LMS.asmx/LMS_GetTeacherClassStudent")]
        Task<HttpResponseMessage> LMS_GetTeacherClassStudent(int ClassId);

        [Get("/LMS.asmx/LMS_GetTeacherClassStudentDetails")]
        Task<HttpResponseMessage> LMS_GetTeacherClassStudentDetails(string StudentId, string TeacherId, int ClassId);

        [Get("/LMS.asmx/LMS_DeleteTeacherClassStudent")]
        Task<HttpResponseMessage> LMS_DeleteTeacherClassStudent(int ClassId, string StudentId, string TeacherId);

        [Get("/LMS.asmx/LMS_StudentClassExit")]
        Task<HttpResponseMessage> LMS_StudentClassExit(int ClassId, string StudentId);

        [Get("/LMS.asmx/LMS_GetStudentClassActivity")]
        Task<HttpResponseMessage> LMS_GetStudentClassActivity(string StudentId, int ClassId, CancellationToken cancellationToken);

        /// <summary>
        /// Status 2 marks the activity as opened by the student.
        /// </summary>
        [Get("/LMS.asmx/LMS_UpdateStudentActivityStatus")]
        Task<HttpResponseMessage> LMS_UpdateStudentActivityStatus(int StudentActivityId, int Status, CancellationToken cancellationToken);
    }
}
