/*
 * Refit client for teacher assignments: list a teacher's assignments, create one by url-encoded
 * form post, and read one student's details for an assignment within an activity. Every call sends
 * the Accept header from Constants.Header.Key and takes a cancellation token.
 */
using Refit;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Evvotix.Constant;
using Evvotix.DTO;

namespace Evvotix.Services.RefitAPI
{
    [Headers("Accept: " + Constants.Header.Key)]
    public interface ITeacherAssignmentApi
    {
        /// <summary>
        /// Lists a teacher's assignments, keyed by TeacherId alone.
        /// </summary>
        [Get("/LMS.asmx/LMS_GetTeacherAssList")]
        Task<HttpResponseMessage> LMS_GetTeacherAssList(string TeacherId, CancellationToken cancellationToken);

        /// <summary>
        /// Form post of the whole assignment, attachment included as base64 text.
        /// </summary>
        [Headers("Content-Type: application/x-www-form-urlencoded")]
        [Post("/LMS.asmx/LMS_TeacherAssignmentCreate")]
        Task<HttpResponseMessage> LMS_TeacherAssignmentCreate([Body(BodySerializationMethod.UrlEncoded)] CreateAssignmentActivityDTO model, CancellationToken cancellationToken);

        /// <summary>
        /// Both AssignmentId and ActivityId are sent to pick out the details for one student.
        /// </summary>
        [Get("/LMS.asmx/LMS_GetStudentClassAssignmentDetails")]
        Task<HttpResponseMessage> LMS_GetStudentClassAssignmentDetails(string StudentId, int AssignmentId, int ActivityId, CancellationToken cancellationToken);
    }
}
