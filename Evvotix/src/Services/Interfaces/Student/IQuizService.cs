/*
 * Fetches quizzes by LO id or by quiz id, submits a QuizAnswer against a StudentActivityId, and
 * loads result details by activity id and quiz-user id.
 */
using Evvotix.DTO;
using Evvotix.Models;
using Evvotix.ViewModels;
using System.Threading.Tasks;

namespace Evvotix.Services.Interfaces.Student
{
    public interface IQuizService
    {
        Task<QuizViewModel> GETNEWQuiz(int LOId);

        Task<StudentQuizDTO> GetStudentQuiz(int LOId);

        Task<Error> SUBMITQUIZANSWER(QuizAnswer quizAnswer, int StudentActivityId);

        Task<QuizViewModel> GetSpecificQuiz(int QuizId);

        Task<QuizViewModel> GetQuizById(int QuizId);

        Task<QuizViewModel> GetStudentQuizResultDetails(int ActivityId, int QuizUserId);
    }
}
