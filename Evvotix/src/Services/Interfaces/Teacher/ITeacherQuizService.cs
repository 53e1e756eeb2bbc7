/*
 * Declares the teacher quiz contract: list the teacher's quizzes and subjects, fetch a subject's
 * quiz lessons, create a quiz against an LOId, and read results for an activity.
 */
using System.Threading;
using System.Threading.Tasks;
using Evvotix.DTO;
using Evvotix.ViewModels;

namespace Evvotix.Services.Interfaces.Teacher
{
    public interface ITeacherQuizService
    {

        Task<QuizActivityDTO> GetTeacherQuizesList(CancellationToken cancellationToken = default);
        Task<SubjectListDTO> GetTeacherSubjectList(CancellationToken cancellationToken = default);
        Task<QuizLessonDTO> GetTeacherQuizLesson(string SubjectId, CancellationToken cancellationToken = default);
        /// <summary>
        /// Dates, recipients and RequestType all arrive as plain strings, so nothing at this level
        /// checks their format.
        /// </summary>
        Task<QuizViewModel> TeacherCreateQuiz(string QuizTitle, string QuizDescription, int LOId, string SendTo, string StartDate, string EndDate, string RequestType, CancellationToken cancellationToken);
        /// <summary>
        /// Both result methods take an activity id and return QuizResultDTO. Only
        /// GetTeacherActivityResult gives its token a default.
        /// </summary>
        Task<QuizResultDTO> GetTeacherQuizResult(int ActivityId, CancellationToken cancellationToken);
        Task<QuizResultDTO> GetTeacherActivityResult(int ActivityId, CancellationToken cancellationToken = default);

    }
}
