/*
 * Declares cancellable Refit bindings for quizzes: fetch a new quiz for an LOId, submit answers by
 * form POST or by GET, open a class quiz for a student, and read a student's result details.
 */
using System.Net.Http;
using System.Threading.Tasks;
using Refit;
using System.Threading;
using Evvotix.DTO.Refit;
using Evvotix.DTO;

namespace Evvotix.Services.RefitAPI
{
    [Headers("Accept: "+Constants.Header.Key)]
    public interface IQuizApi
    {
        [Get("/LMS.asmx/LMS_GetNewQuiz")]
        Task<HttpResponseMessage> LMS_GetNewQuiz(string UserId, int LOId,string RequestType, CancellationToken cancellationToken);

        [Post("/LMS.asmx/LMS_SubmitQuizAnswer")]
        Task<HttpResponseMessage> LMS_SubmitQuizAnswer([Body(BodySerializationMethod.UrlEncoded)]LMS_SubmitQuizAnswer model, CancellationToken cancellationToken);

        /// <summary>
        /// GET overload of the answer submission. It sends the answer payload as the GetQuizAnswer
        /// query value, together with the student activity id.
        /// </summary>
        [Get("/LMS.asmx/LMS_SubmitQuizAnswer")]
        Task<HttpResponseMessage> LMS_SubmitQuizAnswer(string UserId, string GetQuizAnswer,int StudentActivityId, CancellationToken cancellationToken);

        [Get("/LMS.asmx/LMS_OpenStudentClassQuiz")]
        Task<HttpResponseMessage> LMS_OpenStudentClassQuiz(string StudentId, int QuizId, string RequestType, CancellationToken cancellationToken);

        [Get("/LMS.asmx/LMS_GetStudentQuizResultDetails")]
        Task<HttpResponseMessage> LMS_GetStudentQuizResultDetails(int ActivityId, int QuizUserId, CancellationToken cancellationToken);
    }
}
