/*
 * Covers parent-side student management: reading child and teacher profiles, registering or
 * inviting a relative student, searching for a kid by email or mobile number, removing a student,
 * and sending an AskEvvoTix question carrying grade, subject and student name.
 */
using Evvotix.DTO;
using Evvotix.Models;
using Evvotix.ViewModels;
using Evvotix.ViewModels.Parent;
using System.Threading;
using System.Threading.Tasks;

namespace Evvotix.Services.Interfaces.Parent
{
    public interface IParentStudentService
    {
        Task<ChildProfileDTO> GetChildProfileData(string studentId, int grade, int term);

        Task<TeacherProfileViewModel> GetTeacherData(string studentId, string teacherId, int grade);

        Task<UserDTO> REGISTERRELATIVESTUDENT(KidRegisterViewModel model, CancellationToken cancellationToken);

        /// <summary>
        /// This overload registers a student from individual fields; studingYear, YOB and gender
        /// are passed as ints, along with the parent's id and the full name.
        /// </summary>
        Task<UserDTO> REGISTERRELATIVESTUDENT(string parentId, string fullName, int studingYear, int YOB, int gender, CancellationToken cancellationToken);

        Task<StudentProfileDTO> INVITERELATIVESTUDENT(string KidId, CancellationToken cancellationToken);

        Task<UserDTO> SEARCHUSERKID(string EmailOrMobile, CancellationToken cancellationToken);

        Task<Error> RemoveStudent(string ParentId, string StudentId, int StudentRole, CancellationToken cancellationToken);

        Task<Error> AskEvvoTix(string UserId, string Title, int Grade, string Subject, string Message, string StudentName, CancellationToken cancellationToken);
    }
}
