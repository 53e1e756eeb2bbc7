/*
 * Lets a student find classes, ask to join one, and list the classes they belong to. Searches work
 * by class id, by teacher name or mobile, or by subject. Each public method pairs the user id from
 * settings with its input and calls a wrapper. The wrapper builds the Refit call at background
 * priority, passes it to RemoteRequestAsync and records the task in runningTasks. A success body
 * is deserialized; otherwise an empty DTO is returned.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Fusillade;
using Evvotix.Constant;
using Evvotix.DTO;
using Evvotix.Models;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Student;
using Evvotix.Services.RefitAPI;
using Xamarin.Essentials.Interfaces;

namespace Evvotix.Services.Data.Student
{
    public class StudentAddClassService : BaseService, IStudentAddClassService
    {
        /// <summary>
        /// Client for the student-class endpoints at ApiConstants.BaseLMS, created once per service
        /// instance.
        /// </summary>
        IApiService<IStudentClassApi> authApi = new ApiService<IStudentClassApi>(ApiConstants.BaseLMS);
        /// <summary>
        /// This constructor takes no cloud log service, so failed calls from this service are not
        /// logged.
        /// </summary>
        public StudentAddClassService(IConnectivity connectivity, IUserDialogs userDialogs, ISettingsService settingsService) : base(connectivity, userDialogs, settingsService)
        {
        }
        public async Task<StudentClassDto> SEARCHCLASS(int ClassId)
        {
            CancellationTokenSource tokenSource = new CancellationTokenSource();
            StudentClassDto ModelReturn = new StudentClassDto();
            var userId = _settingsService.UserIdSetting;
            // SearchClass takes the class id first and the user id second; SendInvi takes them in
            // the opposite order.
            var response = await SearchClass(ClassId, userId);
            if (response.IsSuccessStatusCode)
            {
                ModelReturn = await SerializeObjectAsync<StudentClassDto>(response);
            }
            // A failed search returns an empty StudentClassDto rather than null, so a null check
            // cannot tell a failure apart from an empty result.
            return ModelReturn;
        }
        /// <summary>
        /// The single text argument is sent unchanged, whether it holds a teacher's name or a
        /// mobile number.
        /// </summary>
        public async Task<StudentClassDto> SearchClassByTeacher(string TecherNameOrMobile)
        {
            CancellationTokenSource tokenSource = new CancellationTokenSource();
            StudentClassDto ModelReturn = new StudentClassDto();
            var userId = _settingsService.UserIdSetting;
            var response = await SearchClassByTeacherName(TecherNameOrMobile, userId);
            if (response.IsSuccessStatusCode)
            {
                ModelReturn = await SerializeObjectAsync<StudentClassDto>(response);
            }
            return ModelReturn;
        }
        public async Task<StudentClassDto> SearchClassBySubject(string Subject)
        {
            CancellationTokenSource tokenSource = new CancellationTokenSource();
            StudentClassDto ModelReturn = new StudentClassDto();
            var userId = _settingsService.UserIdSetting;
            // The subject text is passed through as given, with the user id second.
            var response = await SearchClassBySubjectName(Subject, userId);
            if (response.IsSuccessStatusCode)
            {
                ModelReturn = await SerializeObjectAsync<StudentClassDto>(response);
            }
            return ModelReturn;
        }
        /// <summary>
        /// Sends the join request for ClassId on behalf of the signed-in user; the reply is read as
        /// a ClassDto, the same type GETCLASSESS returns.
        /// </summary>
        public async Task<ClassDto> SENDCLASSINVITATION(int ClassId)
        {
            CancellationTokenSource tokenSource = new CancellationTokenSource();
            ClassDto ModelReturn = new ClassDto();
            var userId = _settingsService.UserIdSetting;
            var response = await SendInvi(userId,ClassId);
            if (response.IsSuccessStatusCode)
            {
                ModelReturn = await SerializeObjectAsync<ClassDto>(response);
            }
            return ModelReturn;
        }
        /// <summary>
        /// Lists the classes of the user stored in settings, so it needs no arguments.
        /// </summary>
        public async Task<ClassDto> GETCLASSESS()
        {
            CancellationTokenSource tokenSource = new CancellationTokenSource();
            ClassDto ModelReturn = new ClassDto();
            var userId = _settingsService.UserIdSetting;
            var response = await GetStudentClasses(userId);
            if (response.IsSuccessStatusCode)
            {
                ModelReturn = await SerializeObjectAsync<ClassDto>(response);
            }
            return ModelReturn;
        }
        /// <summary>
        /// Each wrapper creates the Refit call at once, wraps it in RemoteRequestAsync, registers
        /// the task id in runningTasks and only then awaits it; none takes a cancellation token.
        /// </summary>
        public async Task<HttpResponseMessage> SearchClass(int ClassId, string UserId)
        {
            CancellationTokenSource tokenSource = new CancellationTokenSource();
            var task = RemoteRequestAsync(authApi.GetApi(Priority.Background).LMS_SearchClass(ClassId,UserId));
            runningTasks.Add(task.Id, tokenSource);
            return await task;
        }
        /// <summary>
        /// Arguments go in (UserId, ClassId) order, matching LMS_StudentClassInvitation.
        /// </summary>
        public async Task<HttpResponseMessage> SendInvi(string UserId , int ClassId)
        {
            CancellationTokenSource tokenSource = new CancellationTokenSource();
            var task = RemoteRequestAsync(authApi.GetApi(Priority.Background).LMS_StudentClassInvitation(UserId, ClassId));
            runningTasks.Add(task.Id, tokenSource);
            return await task;
        }
        /// <summary>
        /// The user id is the only argument the class-list endpoint needs.
        /// </summary>
        public async Task<HttpResponseMessage> GetStudentClasses(string UserId)
        {
            CancellationTokenSource tokenSource = new CancellationTokenSource();
            var task = RemoteRequestAsync(authApi.GetApi(Priority.Background).LMS_GetStudentClass(UserId));
            runningTasks.Add(task.Id, tokenSource);
            return await task;
        }
        public async Task<HttpResponseMessage> SearchClassBySubjectName(string Subject, string UserId)
        {
            CancellationTokenSource tokenSource = new CancellationTokenSource();
            var task = RemoteRequestAsync(authApi.GetApi(Priority.Background).LMS_SearchClassBySubject(Subject,UserId));
            runningTasks.Add(task.Id, tokenSource);
            return await task;
        }
        /// <summary>
        /// Passes the name-or-mobile text first and the user id second.
        /// </summary>
        public async Task<HttpResponseMessage> SearchClassByTeacherName(string TecherNameOrMobile, string UserId)
        {
            CancellationTokenSource tokenSource = new CancellationTokenSource();
            var task = RemoteRequestAsync(authApi.GetApi(Priority.Background).LMS_SearchClassByTeacher(TecherNameOrMobile, UserId));
            runningTasks.Add(task.Id, tokenSource);
            return await task;
        }
    }
}
