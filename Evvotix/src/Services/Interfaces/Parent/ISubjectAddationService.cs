/*
 * Lists the subjects available for a grade in two DTO shapes, and adds or edits a student's
 * subjects or adds a teacher's subjects.
 */
using Evvotix.DTO;
using System.Threading;
using System.Threading.Tasks;

namespace Evvotix.Services.Interfaces.Parent
{
    public interface ISubjectAddationService
    {
        Task<AvailableSubjectDTO> GETAVAILABLESUBJECTS(string gradeId, CancellationToken cancellationToken);
        Task<TermSubjectDTO> GetAvailableTermSubject(string gradeId, CancellationToken cancellationToken);
        /// <summary>
        /// Subject lists are passed as a single string each; the edit call sends the added subjects
        /// and the deleted subjects as two separate strings.
        /// </summary>
        Task<BaseDTO> ADDSUTDENTSUBJECTS(string userId, string lstSubject, CancellationToken cancellationToken);
        Task<BaseDTO> EDITSUTDENTSUBJECTS(string userId, string addedSubjects, string deletedSubjects, CancellationToken cancellationToken);
        Task<BaseDTO> AddTeacherSubject(string TeacherId, string lstSubject, CancellationToken cancellationToken);
    }
}
