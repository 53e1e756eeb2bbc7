using System.Threading;
using System.Threading.Tasks;
using Evvotix.DTO;
using Evvotix.ViewModels;

namespace Evvotix.Services.Interfaces.Teacher
{
    public interface ITeacherQuizService
    {

        Task<QuizActivityDTO> GetTeacherQuizesList(CancellationToken cancellationToken);
        Task<SubjectListDTO> GetTeacherSubjectList(CancellationToken cancellationToken);
        Task<QuizLessonDTO> GetTeacherQuizLesson(string SubjectId, CancellationToken cancellationToken);
        Task<QuizViewModel> TeacherCreateQuiz(string QuizTitle, string QuizDescription, int LOId, string SendTo, string StartDate, string EndDate, string RequestType, CancellationToken cancellationToken);
        Task<QuizResultDTO> GetTeacherQuizResult(int ActivityId, CancellationToken cancellationToken);
        Task<QuizResultDTO> GetTeacherActivityResult(int ActivityId, CancellationToken cancellationToken);

    }
}
