/*
 * Loads a parent's students into a ParentHomeViewModel and removes either a student or one subject
 * from a student. Unlike the RemoveStudent in IParentStudentService, this RemoveStudent takes no
 * parent id.
 */
using Evvotix.Models;
using Evvotix.ViewModels;
using System.Threading;
using System.Threading.Tasks;

namespace Evvotix.Services.Interfaces.Parent
{
    public interface IParentMainService
    {
        Task<ParentHomeViewModel> FETCHPARENTSTUDENTS(string userId, CancellationToken cancellationToken);

        Task<Error> RemoveSubjectFromStudent(string StudentId, string SubjectId, CancellationToken cancellationToken);
        Task<Error> RemoveStudent(string StudentId, int StudentRole, CancellationToken cancellationToken);
    }
}
