/*
 * Refit client for teacher quizzes: list a teacher's quizzes, fetch subjects and a subject's
 * lessons, create a quiz, and read results per activity. Quiz creation is a GET with every field
 * in the query string, dates included as plain strings, unlike the form posts of the assignment
 * client. Every request carries the Accept header from Constants.Header.Key.
 */
using Refit;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Evvotix.Constant;

namespace Evvotix.Services.RefitAPI
{
    [Headers("Accept: " + Constants.Header.Key)]
    public interface ITeacherQuizApi
    {
        [Get("/LMS.asmx/LMS_GetTeacherQuizList")]
        Task<HttpResponseMessage> LMS_GetTeacherQuizList(string TeacherId, CancellationToken cancellationToken);

        /// <summary>
        /// Calls the same action as ITeacherAPI.LMS_GetTeacherSubject, declared again on this
        /// client.
        /// </summary>
        [Get("/LMS.asmx/LMS_GetTeacherSubject")]
        Task<HttpResponseMessage> LMS_GetTeacherSubject(string TeacherId, CancellationToken cancellationToken);

        /// <summary>
        /// Keyed by SubjectId only.
        /// </summary>
        [Get("/LMS.asmx/LMS_GetTeacherQuizSubjectLesson")]
        Task<HttpResponseMessage> LMS_GetTeacherQuizSubjectLesson(string SubjectId, CancellationToken cancellationToken);

        /// <summary>
        /// SendTo is class ids joined with ";"; the teacher key is spelled TeacheId.
        /// </summary>
        [Get("/LMS.asmx/LMS_TeacherQuizCreate")]
        Task<HttpResponseMessage> LMS_TeacherQuizCreate(string QuizTitle, string QuizDescription, string TeacheId, int LOId, string SendTo, string StartDate, string EndDate, string RequestType, CancellationToken cancellationToken);

        /// <summary>
        /// Both result calls take only the ActivityId. This one reads the quiz result.
        /// </summary>
        [Get("/LMS.asmx/LMS_GetTeacherQuizResult")]
        Task<HttpResponseMessage> LMS_GetTeacherQuizResult(int ActivityId, CancellationToken cancellationToken);

        /// <summary>
        /// Reads the general activity result, for the same kind of ActivityId.
        /// </summary>
        [Get("/LMS.asmx/LMS_GetTeacherActivityResult")]
        Task<HttpResponseMessage> LMS_GetTeacherActivityResult(int ActivityId, CancellationToken cancellationToken);
    }
}
