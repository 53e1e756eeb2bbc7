/*
 * Declares the teacher-facing contract for subjects, classes and progress. It reads subject lists
 * in three shapes, lists classes overall or for one subject, and reads class activity and one
 * student's class activity. It also reads a student's subject progress and a subject plan table,
 * and lets the teacher edit subjects and create, edit or deactivate classes.
 */
using Evvotix.Models;
using Evvotix.ViewModels;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Evvotix.DTO;
using Evvotix.DTO.Teacher;

namespace Evvotix.Services.Interfaces.Teacher
{
    public interface ITeacherServices
    {
        /// <summary>
        /// Returns a plain list, while the next two methods wrap their subjects in SubjectListDTO.
        /// </summary>
        Task<List<SubjectDTO>> GetSubjectsList(CancellationToken cancellationToken);

        Task<SubjectListDTO> GetSubjectsListAlternative(CancellationToken cancellationToken);

        Task<SubjectListDTO> GetTeacherSubjectsList(CancellationToken cancellationToken = default);


        Task<TeacherClassDTO> GetTeacherClassesList(CancellationToken cancellationToken = default);

        Task<TeacherClassDTO> GetTeacherSubjectClassesList(string SubjectId, CancellationToken cancellationToken = default);

        Task<ClassStudentActivityDTO> GetStudentClassActivity(string StudentId, int ClassId, CancellationToken cancellationToken);

        Task<ClassStudentActivityDTO> GetTeacherClassActivity(int ClassId, CancellationToken cancellationToken);

        Task<SubjectProgressDTO> GetStudentSubjectProgressReport(string UserId, string SubjectId, CancellationToken cancellationToken);

        Task<TeacherPlanTableDTO> GetTeacherPlanTable(string SubjectId, CancellationToken cancellationToken);
        
        /// <summary>
        /// Added and removed subjects each come as one string, not as collections.
        /// </summary>
        Task<BaseDTO> EditTeacherSubjects(string addedSubjects, string deletedSubjects, CancellationToken cancellationToken);
        
        /// <summary>
        /// Insertion returns the class DTO type, while edit and deactivation below return only an
        /// Error.
        /// </summary>
        Task<TeacherClassDTO> TeacherInsertClass(string TeacherId, string ClassName, string SubjectId,string Description, CancellationToken cancellationToken);
        
        Task<Error> TeacherEditClass(int ClassId, string ClassName, string SubjectId, string Description, CancellationToken cancellationToken);

        /// <summary>
        /// Deactivation takes the teacher and class names as well as the ids.
        /// </summary>
        Task<Error> TeacherDeactivateClass(int ClassId, string TeacherId, string TeacherName, string ClassName, CancellationToken cancellationToken);

    }
}
