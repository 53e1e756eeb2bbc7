/*
 * Declares Refit GET and form-POST bindings for the parent side. They read kids and a student's
 * home and teacher data, invite, register and delete kids, and manage student and teacher subject
 * lists. They also search users and send a contact message. None takes a cancellation token, and
 * all return the raw response.
 */
using Refit;
using System.Net.Http;
using System.Threading.Tasks;
using Evvotix.DTO;

namespace Evvotix.Services.RefitAPI
{
    [Headers("Accept: "+Constants.Header.Key)]
    public interface IParentMainApi
    {
        [Get("/LMS.asmx/LMS_GetParentKid")]
        Task<HttpResponseMessage> LMS_GetParentKid(string userId);


        [Get("/LMS.asmx/LMS_GetStudentHomeData")]
        Task<HttpResponseMessage> LMS_GetStudentHomeData(string StudentId, int Grade, int Term);


        [Get("/LMS.asmx/LMS_GetStudentTeacherData")]
        Task<HttpResponseMessage> LMS_GetStudentTeacherData(string StudentId, string TeacherId, int Grade);


        [Get("/LMS.asmx/LMS_ParentKidInvitation")]
        Task<HttpResponseMessage> LMS_ParentKidInvitation(string ParentId, string KidId);


        /// <summary>
        /// The form-POST and GET overloads of LMS_ParentKidRegister call the same endpoint. The GET
        /// overload sends each field as its own query value.
        /// </summary>
        [Headers("Content-Type: application/x-www-form-urlencoded")]
        [Post("/LMS.asmx/LMS_ParentKidRegister")]
        Task<HttpResponseMessage> LMS_ParentKidRegister([Body(BodySerializationMethod.UrlEncoded)]LMS_ParentKidRegisterDTO model);

        [Get("/LMS.asmx/LMS_ParentKidRegister")]
        Task<HttpResponseMessage> LMS_ParentKidRegister(string ParentId, string FullName, int StudingYear, int YOB, int Gender);


        /// <summary>
        /// Same endpoint as IBaseSubjectApi.LMS_GetAvailableSubject, but without a cancellation
        /// token.
        /// </summary>
        [Get("/LMS.asmx/LMS_GetAvailableSubject")]
        Task<HttpResponseMessage> LMS_GetAvailableSubject(string grade);

        /// <summary>
        /// ListSubject is sent as one string value, and this binding does no list formatting.
        /// </summary>
        [Get("/LMS.asmx/LMS_AddStudentSubject")]
        Task<HttpResponseMessage> LMS_AddStudentSubject(string StudentId, string ListSubject);

        [Get("/LMS.asmx/LMS_EditStudentSubject")]
        Task<HttpResponseMessage> LMS_EditStudentSubject(string StudentId, string AddedSubject,string DeletedSubject);


        [Get("/LMS.asmx/LMS_AddTeacherSubject")]
        Task<HttpResponseMessage> LMS_AddTeacherSubject(string TeacherId, string ListSubject);


        [Get("/LMS.asmx/LMS_SearchUser")]
        Task<HttpResponseMessage> LMS_SearchUser(string EmailOrMobile);


        [Get("/LMS.asmx/LMS_DeleteStudentSubject")]
        Task<HttpResponseMessage> LMS_DeleteStudentSubject(string StudentId, string SubjectId);


        /// <summary>
        /// StudentRole goes out as an int along with both user ids.
        /// </summary>
        [Get("/LMS.asmx/LMS_ParentKidDelete")]
        Task<HttpResponseMessage> LMS_ParentKidDelete(string ParentId, string StudentId, int StudentRole);


        [Get("/LMS.asmx/LMS_SelahContact")]
        Task<HttpResponseMessage> LMS_SelahContact(string UserId, string Title, int Grade, string Subject, string Message, string StudentName);
    }
}
