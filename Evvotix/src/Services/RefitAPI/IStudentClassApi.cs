/*
 * Declares Refit GETs for finding and joining classes: search by class id, by subject or by
 * teacher, ask for an invitation to a class, and list a student's classes. Each search also sends
 * the searching user's id.
 */
using Refit;
using System.Net.Http;
using System.Threading.Tasks;
using Evvotix.DTO;

namespace Evvotix.Services.RefitAPI
{
    [Headers("Accept: " + Constants.Header.Key)]
    public interface IStudentClassApi
    {
        [Get("/LMS.asmx/LMS_SearchClass")]
        Task<HttpResponseMessage> LMS_SearchClass(int ClassId, string UserId);

        [Get("/LMS.asmx/LMS_StudentClassInvitation")]
        Task<HttpResponseMessage> LMS_StudentClassInvitation(string StudentId, int ClassId);

        [Get("/LMS.asmx/LMS_GetStudentClass")]
        Task<HttpResponseMessage> LMS_GetStudentClass(string StudentId);

        [Get("/LMS.asmx/LMS_SearchClassBySubject")]
        Task<HttpResponseMessage> LMS_SearchClassBySubject(string Subject, string UserId);

        /// <summary>
        /// TecherNameOrMobile is sent as that exact query key.
        /// </summary>
        [Get("/LMS.asmx/LMS_SearchClassByTeacher")]
        Task<HttpResponseMessage> LMS_SearchClassByTeacher(string TecherNameOrMobile, string UserId);
    }
}
