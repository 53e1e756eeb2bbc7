/*
 * Lists a student's activities in one class and sets the status of one activity, passed as an int
 * code.
 */
using Evvotix.DTO;
using Evvotix.Models;
using System.Threading;
using System.Threading.Tasks;

namespace Evvotix.Services.Interfaces.Student
{
    public interface IStudentClassActivityService
    {
        Task<ClassStudentActivityDTO> GetStudentClassActivity(int ClassId, CancellationToken cancellationToken);

        Task<Error> UpdateStudentActivityStatus(int StudentActivityId, int Status, CancellationToken cancellationToken);
    }
}
