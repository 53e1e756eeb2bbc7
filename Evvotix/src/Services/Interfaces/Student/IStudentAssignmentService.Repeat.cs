/*
 * Loads one assignment by its assignment id and activity id, and posts a student's reply whose
 * comment, attachment and attachment type are all plain strings.
 */
using Evvotix.DTO;
using Evvotix.Models;
using System.Threading;
using System.Threading.Tasks;

namespace Evvotix.Services.Interfaces.Student
{
    public interface IStudentAssignmentService
    {
        Task<StudentAssignmentDetailsDTO> GetStudentAssignment(int AssignmentId, int ActivityId, CancellationToken cancellationToken);

        Task<GlobalError> StudentAssignmentReply(int StudentActivityId, string StudentId, string Comment, string Attachement, string AttachmentType, CancellationToken cancellationToken);
    }
}
