/*
 * Handles operations on a study class: listing its students, fetching one student's details,
 * removing a student, and a student leaving the class. Each public method calls a private wrapper
 * that builds the Refit call at UserInitiated priority, sends it through RemoteRequestAsync and
 * records the task in runningTasks. A success body is deserialized into the method's DTO or into a
 * Models.Error; otherwise a new empty instance is returned. DeleteClassStudent reads the teacher
 * id from settings, while GetClassStudentDetails takes it from the caller.
 */
using Acr.UserDialogs;
using Fusillade;
using Evvotix.Constant;
using Evvotix.DTO;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.StudyClasses;
using Evvotix.Services.RefitAPI;
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Essentials.Interfaces;

namespace Evvotix.Services.Data.StudyClasses
{
    public class StudyClassService : BaseService, IStudyClass
    {
        /// <summary>
        /// Client for the class endpoints at ApiConstants.BaseLMS; every call here uses
        /// UserInitiated priority rather than Background.
        /// </summary>
        IApiService<IStudyClassAPI> authApi = new ApiService<IStudyClassAPI>(ApiConstants.BaseLMS);
        public StudyClassService(IConnectivity connectivity, IUserDialogs userDialogs, ISettingsService settingsService) : base(connectivity, userDialogs, settingsService)
        {
        }

        /// <summary>
        /// Both the student id and the teacher id come from the caller, so the request is not tied
        /// to the signed-in user.
        /// </summary>
        public async Task<ClassStudentDetailsDTO> GetClassStudentDetails(string StudentId, string TeacherId, int ClassId, CancellationToken cancellationToken)
        {
            CancellationTokenSource tokenSource = new CancellationTokenSource();
            ClassStudentDetailsDTO ModelReturn = new ClassStudentDetailsDTO();
            var response = await GetClassStudentDetailsService(StudentId, TeacherId, ClassId, tokenSource.Token);
            if (response.IsSuccessStatusCode)
            {
                // On a non-success status the empty ClassStudentDetailsDTO created above is
                // returned.
                ModelReturn = await SerializeObjectAsync<ClassStudentDetailsDTO>(response);
            }
            return ModelReturn;
        }

        /// <summary>
        /// Takes only the class id; the reply is the class's student list as a ClassStudentDTO.
        /// </summary>
        public async Task<ClassStudentDTO> GetClassStudentsList(int ClassId, CancellationToken cancellationToken)
        {
            CancellationTokenSource tokenSource = new CancellationTokenSource();
            ClassStudentDTO ModelReturn = new ClassStudentDTO();
            var response = await GetClassStudentsService(ClassId, tokenSource.Token);
            if (response.IsSuccessStatusCode)
            {
                ModelReturn = await SerializeObjectAsync<ClassStudentDTO>(response);
            }
            return ModelReturn;
        }
        /// <summary>
        /// The teacher id is the signed-in user from settings, so the removal is sent on behalf of
        /// whoever is logged in.
        /// </summary>
        public async Task<Models.Error> DeleteClassStudent(int ClassId,string StudentId, CancellationToken cancellationToken)
        {
            CancellationTokenSource tokenSource = new CancellationTokenSource();
            Models.Error ModelReturn = new Models.Error();
            var teacherId = _settingsService.UserIdSetting;
            var response = await DeleteClassStudentService(ClassId,StudentId,teacherId,tokenSource.Token);
            if (response.IsSuccessStatusCode)
            {
                ModelReturn = await SerializeObjectAsync<Models.Error>(response);
            }
            return ModelReturn;
        }

        /// <summary>
        /// Sends only the class and student ids; unlike DeleteClassStudent, no teacher id is
        /// involved.
        /// </summary>
        public async Task<Models.Error> ExitClassStudent(int ClassId, string StudentId, CancellationToken cancellationToken)
        {
            CancellationTokenSource tokenSource = new CancellationTokenSource();
            Models.Error ModelReturn = new Models.Error();
            var response = await ExitClassStudentService(ClassId, StudentId, tokenSource.Token);
            if (response.IsSuccessStatusCode)
            {
                // A success body is read as a Models.Error, the same result type
                // DeleteClassStudent uses.
                ModelReturn = await SerializeObjectAsync<Models.Error>(response);
            }
            return ModelReturn;
        }
        /// <summary>
        /// Private wrappers: each registers its task in runningTasks under the task id before
        /// awaiting it, and passes its arguments in the order the Refit method declares.
        /// </summary>
        private async Task<HttpResponseMessage> ExitClassStudentService(int ClassId,string StudentId, CancellationToken cancellationToken)
        {
            CancellationTokenSource tokenSource = new CancellationTokenSource();
            var task = RemoteRequestAsync(authApi.GetApi(Priority.UserInitiated).LMS_StudentClassExit(ClassId, StudentId));
            runningTasks.Add(task.Id, tokenSource);
            return await task;
        }
        /// <summary>
        /// Argument order is class, student, teacher, matching LMS_DeleteTeacherClassStudent.
        /// </summary>
        private async Task<HttpResponseMessage> DeleteClassStudentService(int ClassId,string StudentId, string TeacherId, CancellationToken cancellationToken)
        {
            CancellationTokenSource tokenSource = new CancellationTokenSource();
            var task = RemoteRequestAsync(authApi.GetApi(Priority.UserInitiated).LMS_DeleteTeacherClassStudent(ClassId,StudentId,TeacherId));
            runningTasks.Add(task.Id, tokenSource);
            return await task;
        }
        private async Task<HttpResponseMessage> GetClassStudentsService(int ClassId, CancellationToken cancellationToken)
        {
            CancellationTokenSource tokenSource = new CancellationTokenSource();
            var task = RemoteRequestAsync(authApi.GetApi(Priority.UserInitiated).LMS_GetTeacherClassStudent(ClassId));
            runningTasks.Add(task.Id, tokenSource);
            return await task;
        }
        /// <summary>
        /// Passes student, teacher, class in that order, unlike the class-first order of the delete
        /// wrapper.
        /// </summary>
        private async Task<HttpResponseMessage> GetClassStudentDetailsService(string StudentId, string TeacherId, int ClassId, CancellationToken cancellationToken)
        {
            CancellationTokenSource tokenSource = new CancellationTokenSource();
            var task = RemoteRequestAsync(authApi.GetApi(Priority.UserInitiated).LMS_GetTeacherClassStudentDetails(StudentId,TeacherId,ClassId));
            runningTasks.Add(task.Id, tokenSource);
            return await task;
        }
    }
}
