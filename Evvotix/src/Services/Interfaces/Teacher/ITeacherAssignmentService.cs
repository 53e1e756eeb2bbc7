/*
 * Declares the teacher assignment contract: list the teacher's assignments, create an assignment,
 * and read one student's submission details for an assignment and activity.
 */
using System.Threading;
using System.Threading.Tasks;
using Evvotix.DTO;

namespace Evvotix.Services.Interfaces.Teacher
{
    public interface ITeacherAssignmentService
    {

        Task<AssignmentDTO> GetTeacherAssignmentList(CancellationToken cancellationToken = default);
        Task<AssignmentActivityDTO> CreateAssignmentService(CreateAssignmentActivityDTO model, CancellationToken cancellationToken);
        /// <summary>
        /// Does the same creation as the DTO overload, but takes each field as a separate string,
        /// including the dates, the recipients and the attachment.
        /// </summary>
        Task<AssignmentActivityDTO> CreateAssignmentService(string AssTitle, string AssDescription, string SendTo, string StartDate, string EndDate, string Attachement, string AttachmentType, string SubjectId, CancellationToken cancellationToken);
        Task<StudentAssignmentDetailsDTO> GetStudentClassAssignmentDetailsService(string StudentId, int AssignmentId, int ActivityId, CancellationToken cancellationToken);
    }
}
