/*
 * Fetches a teacher's quizzes, subjects, quiz lessons and activity results from the LMS service,
 * and creates quizzes. Every public method pairs with a private helper that sends one Refit call
 * on ITeacherQuizApi through RemoteRequestAsync. Each helper also registers a fresh
 * CancellationTokenSource in runningTasks under the task's Id. On a success status the body is
 * deserialized with SerializeObjectAsync; otherwise the method returns a newly constructed, empty
 * result object. Calls that need the teacher take the id from _settingsService.UserIdSetting
 * rather than from a parameter.
 */
using Acr.UserDialogs;
using Fusillade;
using Evvotix.Constant;
using Evvotix.DTO;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Teacher;
using Evvotix.Services.RefitAPI;
using Evvotix.ViewModels;
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Essentials.Interfaces;

namespace Evvotix.Services.Data.Teacher
{
    public class TeacherQuizService : BaseService, ITeacherQuizService
    {
        /// <summary>
        /// Refit client for ITeacherQuizApi at ApiConstants.BaseLMS; each helper asks it for a
        /// UserInitiated-priority instance.
        /// </summary>
        IApiService<ITeacherQuizApi> authApi = new ApiService<ITeacherQuizApi>(ApiConstants.BaseLMS);

        public TeacherQuizService(IConnectivity connectivity, IUserDialogs userDialogs, ISettingsService settingsService) : base(connectivity, userDialogs, settingsService)
        {


        }

        /// <summary>
        /// Quiz list for the current user, with UserIdSetting as the teacher id.
        /// </summary>
        public async Task<QuizActivityDTO> GetTeacherQuizesList(CancellationToken cancellationToken)
        {
            var taskTokenSource = new CancellationTokenSource();
            QuizActivityDTO ModelReturn = new QuizActivityDTO();
            var response = await GetQuizesList(_settingsService.UserIdSetting, taskTokenSource.Token);
            if (response.IsSuccessStatusCode)
            {
                ModelReturn = await SerializeObjectAsync<QuizActivityDTO>(response);
            }

            return ModelReturn;
        }


        /// <summary>
        /// The SubjectId argument is forwarded unchanged to LMS_GetTeacherQuizSubjectLesson through
        /// the helper's TeacherId parameter.
        /// </summary>
        public async Task<QuizLessonDTO> GetTeacherQuizLesson(string SubjectId, CancellationToken cancellationToken)
        {
            var taskTokenSource = new CancellationTokenSource();
            QuizLessonDTO ModelReturn = new QuizLessonDTO();
            var response = await GetTeacherQuizSubjectLesson( SubjectId, taskTokenSource.Token);
            if (response.IsSuccessStatusCode)
            {
                ModelReturn = await SerializeObjectAsync<QuizLessonDTO>(response);
            }

            return ModelReturn;
        }

        public async Task<SubjectListDTO> GetTeacherSubjectList(CancellationToken cancellationToken)
        {
            var taskTokenSource = new CancellationTokenSource();
            SubjectListDTO ModelReturn = new SubjectListDTO();
            // UserIdSetting selects whose subjects come back.
            var response = await GetGetTeacherSubjects(_settingsService.UserIdSetting, taskTokenSource.Token);
            if (response.IsSuccessStatusCode)
            {
                ModelReturn = await SerializeObjectAsync<SubjectListDTO>(response);
            }

            return ModelReturn;
        }

        /// <summary>
        /// Creates a quiz with TeacheId taken from UserIdSetting and LOId, SendTo, the dates and
        /// RequestType sent as given. The response is deserialized straight into a QuizViewModel,
        /// and a failure returns a new, unpopulated QuizViewModel.
        /// </summary>
        public async Task<QuizViewModel> TeacherCreateQuiz(string QuizTitle, string QuizDescription, int LOId, string SendTo, string StartDate, string EndDate, string RequestType, CancellationToken cancellationToken)
        {
            var taskTokenSource = new CancellationTokenSource();
            QuizViewModel ModelReturn = new QuizViewModel();
           
            var response = await CreateQuiz(QuizTitle,  QuizDescription,  _settingsService.UserIdSetting,  LOId,  SendTo,  StartDate,  EndDate,  RequestType, taskTokenSource.Token);
            if (response.IsSuccessStatusCode)
            {
                ModelReturn = await SerializeObjectAsync<QuizViewModel>(response);
            }

            return ModelReturn;
        }


        /// <summary>
        /// Looks up results by ActivityId alone; no teacher id is sent.
        /// </summary>
        public async Task<QuizResultDTO> GetTeacherQuizResult(int ActivityId, CancellationToken cancellationToken)
        {
            var taskTokenSource = new CancellationTokenSource();
            QuizResultDTO ModelReturn = new QuizResultDTO();

            var response = await GetQuizResults(ActivityId, taskTokenSource.Token);
            if (response.IsSuccessStatusCode)
            {
                ModelReturn = await SerializeObjectAsync<QuizResultDTO>(response);
            }

            return ModelReturn;
        }

        /// <summary>
        /// Shares QuizResultDTO as its result type with GetTeacherQuizResult but reads from
        /// LMS_GetTeacherActivityResult instead of LMS_GetTeacherQuizResult.
        /// </summary>
        public async Task<QuizResultDTO> GetTeacherActivityResult(int ActivityId, CancellationToken cancellationToken)
        {
            var taskTokenSource = new CancellationTokenSource();
            QuizResultDTO ModelReturn = new QuizResultDTO();

            var response = await GetActivityResults(ActivityId, taskTokenSource.Token);
            if (response.IsSuccessStatusCode)
            {
                ModelReturn = await SerializeObjectAsync<QuizResultDTO>(response);
            }

            return ModelReturn;
        }

        async Task<HttpResponseMessage> GetGetTeacherSubjects(string TeacherId, CancellationToken cancellationToken)
        {
            var TaskTokenSource = new CancellationTokenSource();
            // The Refit call observes the token of the source created just above. That source is
            // added to runningTasks before the await, so it is present while the request runs, and
            // RemoteRequestAsync receives the argument 3 as in the sibling helpers.
            var task = RemoteRequestAsync(authApi.GetApi(Priority.UserInitiated).LMS_GetTeacherSubject(TeacherId, TaskTokenSource.Token), 3);
            runningTasks.Add(task.Id, TaskTokenSource);
            return await task;
        }

        async Task<HttpResponseMessage> GetTeacherQuizSubjectLesson( string TeacherId, CancellationToken cancellationToken)
        {
            var TaskTokenSource = new CancellationTokenSource();
            // Requests the quiz lessons for the id received, which the public caller supplies as a
            // subject id.
            var task = RemoteRequestAsync(authApi.GetApi(Priority.UserInitiated).LMS_GetTeacherQuizSubjectLesson(TeacherId, TaskTokenSource.Token), 3);
            runningTasks.Add(task.Id, TaskTokenSource);
            return await task;
        }

        async Task<HttpResponseMessage> CreateQuiz(string QuizTitle, string QuizDescription, string TeacheId, int LOId, string SendTo, string StartDate, string EndDate, string RequestType, CancellationToken cancellationToken)
        {
            var TaskTokenSource = new CancellationTokenSource();
            // Parameters reach LMS_TeacherQuizCreate in the order received, with LOId kept as an
            // int.
            var task = RemoteRequestAsync(authApi.GetApi(Priority.UserInitiated).LMS_TeacherQuizCreate(QuizTitle, QuizDescription, TeacheId, LOId, SendTo, StartDate, EndDate,RequestType, TaskTokenSource.Token), 3);
            runningTasks.Add(task.Id, TaskTokenSource);
            return await task;
        }

        async Task<HttpResponseMessage> GetQuizResults(int ActivityId, CancellationToken cancellationToken)
        {
            var TaskTokenSource = new CancellationTokenSource();
            // Results for one activity, keyed by its int id.
            var task = RemoteRequestAsync(authApi.GetApi(Priority.UserInitiated).LMS_GetTeacherQuizResult(ActivityId, TaskTokenSource.Token), 3);
            runningTasks.Add(task.Id, TaskTokenSource);
            return await task;
        }

        async Task<HttpResponseMessage> GetActivityResults(int ActivityId, CancellationToken cancellationToken)
        {
            var TaskTokenSource = new CancellationTokenSource();
            var task = RemoteRequestAsync(authApi.GetApi(Priority.UserInitiated).LMS_GetTeacherActivityResult(ActivityId, TaskTokenSource.Token), 3);
            runningTasks.Add(task.Id, TaskTokenSource);
            return await task;
        }
        async Task<HttpResponseMessage> GetQuizesList(string TeacherId, CancellationToken cancellationToken)
        {
            var TaskTokenSource = new CancellationTokenSource();
            // Same pattern for the quiz list, using the teacher id passed in from
            // GetTeacherQuizesList.
            var task = RemoteRequestAsync(authApi.GetApi(Priority.UserInitiated).LMS_GetTeacherQuizList(TeacherId, TaskTokenSource.Token), 3);
            runningTasks.Add(task.Id, TaskTokenSource);
            return await task;
        }
    }
}
