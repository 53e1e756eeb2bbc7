/*
 * Declares cancellable Refit GETs for the student home screen: recent lessons, the student's
 * subjects, and a subject search by grade and user role.
 */
using Refit;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Evvotix.DTO;

namespace Evvotix.Services.RefitAPI
{
    /// <summary>
    /// The interface has no access modifier, so it is internal to its assembly. This Accept header
    /// applies to all three calls.
    /// </summary>
    [Headers("Accept: "+Constants.Header.Key)]
    interface IStudentHome
    {
        [Get("/LMS.asmx/LMS_GetStudentRecentLessons")]
        Task<HttpResponseMessage> LMS_GetStudentRecentLessons(string userId, CancellationToken cancellationToken);


        [Get("/LMS.asmx/LMS_GetStudentSubject")]
        Task<HttpResponseMessage> LMS_GetStudentSubject(string StudentId, CancellationToken cancellationToken);
    
        [Get("/LMS.asmx/LMS_GetSearchSubject")]
        Task<HttpResponseMessage> LMS_GetSearchSubject(string UserId, int grade, int UserRole ,CancellationToken cancellationToken);

    }
}
