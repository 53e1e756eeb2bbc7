/*
 * Finds classes by id, by subject, or by teacher name or mobile number, sends a class invitation
 * by id, and lists classes; none of these calls takes a user id or a token.
 */
using Evvotix.DTO;
using Evvotix.Models;
using System.Threading.Tasks;

namespace Evvotix.Services.Interfaces.Student
{
    public interface IStudentAddClassService
    {
        Task<StudentClassDto> SEARCHCLASS(int ClassId);

        Task<StudentClassDto> SearchClassBySubject(string Subject);

        Task<StudentClassDto> SearchClassByTeacher(string TecherNameOrMobile);

        Task<ClassDto> SENDCLASSINVITATION(int ClassId);

        Task<ClassDto> GETCLASSESS();
    }
}
