/*
 * Provides student home data: recent lessons, several subject-list shapes for one student, and a
 * searchable subject list filtered by grade and user role.
 */
using Evvotix.DTO;
using Evvotix.Models;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace Evvotix.Services.Interfaces.Student
{
    public interface IStudentHomeService
    {
        Task<RecentLessonsDTO> GetStudentHomeService(string UserId, CancellationToken cancellationToken);

        /// <summary>
        /// These four subject-list calls take the same StudentId and differ in return type:
        /// SubjectIndex, StudentSubjectListDTO, Subject, and StudentSubjecstDTO.
        /// </summary>
        Task<List<SubjectIndex>> GetStudentSubjectService(string StudentId, CancellationToken cancellationToken);

        Task<List<StudentSubjectListDTO>> GetStudentSubjectListService(string StudentId, CancellationToken cancellationToken);

        Task<List<Subject>> GetStudentSubjectList(string StudentId, CancellationToken cancellationToken);

        Task<StudentSubjecstDTO> GetStudentSubjectListServiceRefac(string StudentId, CancellationToken cancellationToken);

        Task<SearchClassSubjectsDTO> GetStudentSearchSubjectListService(string UserId, int grade, int UserRole, CancellationToken cancellationToken);
    }
}
