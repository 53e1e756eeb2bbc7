/*
 * Contract for fetching a student's assignment details and posting a student's reply; both calls
 * are asynchronous and accept a cancellation token.
 */
using Evvotix.DTO;
using Evvotix.Models;
using System.Threading;
using System.Threading.Tasks;

namespace Evvotix.Services.Interfaces.Student
{
    public interface IStudentAssignmentService
    {
        Task<StudentAssignmentDetailsDTO> GetStudentAssignment(int AssignmentId,int ActivityId,CancellationToken cancellationToken);
        Task<GlobalError> StudentAssignmentReply(int StudentActivityId, string StudentId, string Comment, string Attachement,string AttachmentType,  CancellationToken cancellationToken);
    }
}
