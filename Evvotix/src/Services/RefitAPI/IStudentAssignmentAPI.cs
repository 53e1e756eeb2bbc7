/*
 * Declares cancellable Refit GETs for a student's class assignment details and for a reply with a
 * comment and an attachment, all sent as query-string values.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Refit;
using Evvotix.DTO;

namespace Evvotix.Services.RefitAPI
{
    [Headers("Accept: "+Constants.Header.Key)]
    public interface IStudentAssignmentAPI
    {
        [Get("/LMS.asmx/LMS_GetStudentClassAssignmentDetails")]
        Task<HttpResponseMessage> LMS_GetStudentClassAssignmentDetails(string StudentId, int AssignmentId, int ActivityId, CancellationToken cancellationToken);

        /// <summary>
        /// Attachement keeps that spelling on the wire, because Refit uses the parameter name as
        /// the query key.
        /// </summary>
        [Get("/LMS.asmx/LMS_StudentAssignmentReply")]
        Task<HttpResponseMessage> LMS_StudentAssignmentReply(int StudentActivityId, string StudentId, string Comment, string Attachement, string AttachmentType, CancellationToken cancellationToken);

    }
}
