/*
 * Declares the class roster contract: list a class's students, fetch one student's details as a
 * given teacher sees them, and remove a student from a class by deletion or by exit.
 */
using System.Threading;
using System.Threading.Tasks;
using Evvotix.DTO;
using Evvotix.Models;

namespace Evvotix.Services.Interfaces.StudyClasses
{
    public interface IStudyClass
    {
        Task<ClassStudentDTO> GetClassStudentsList(int ClassId, CancellationToken cancellationToken = default);
        
        Task<ClassStudentDetailsDTO> GetClassStudentDetails(string StudentId, string TeacherId, int ClassId, CancellationToken cancellationToken);

        Task<Error> DeleteClassStudent(int ClassId, string StudentId, CancellationToken cancellationToken);

        Task<Error> ExitClassStudent(int ClassId, string StudentId, CancellationToken cancellationToken = default);
    }
}
