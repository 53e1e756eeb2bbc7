/*
 * Fetches the learning-outcome activities of one lesson for the signed-in student. GetLOActivities
 * fills in the student id from settings and the request type "App", then calls GetLOActivity. It
 * deserializes the response when the status is 2xx and otherwise returns an empty
 * LessonActivityDTO.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Evvotix.Constant;
using Evvotix.DTO;
using Evvotix.Models;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Student;
using Evvotix.Services.RefitAPI;
using Xamarin.Essentials.Interfaces;

namespace Evvotix.Services.Data.Student
{
    public class StudentLOActivityService : BaseService, IStudentLOActivityService
    {
        IApiService<ILOActivityApi> authApi =
           new ApiService<ILOActivityApi>(ApiConstants.BaseLMS);

        public StudentLOActivityService(IConnectivity connectivity, IUserDialogs userDialogs, ISettingsService settingsService) : base(connectivity, userDialogs, settingsService)
        {

        }

        public async Task<LessonActivityDTO> GetLOActivities(int LessonId)
        {
            CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
            LessonActivityDTO ModelReturn = new LessonActivityDTO();
            string StudentId = _settingsService.UserIdSetting;
            // LessonId is sent as a string, so 42 becomes "42".
            HttpResponseMessage Response = await GetLOActivity(LessonId.ToString(), StudentId, "App", cancellationTokenSource.Token);
            if (Response.IsSuccessStatusCode)
            {
                ModelReturn = await SerializeObjectAsync<LessonActivityDTO>(Response);
            }

            return ModelReturn;

        }
        /// <summary>
        /// Public, so callers can also get the raw HttpResponseMessage. The request token comes
        /// from a new source that is registered in runningTasks under the task's Id.
        /// </summary>
        public async Task<HttpResponseMessage> GetLOActivity(string LessonId, string UserId, string RequestType, CancellationToken cancellationToken)
        {
            CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();

            var task = RemoteRequestAsync(authApi.GetApi().LMS_GetLessonLOList(LessonId, UserId, RequestType, cancellationTokenSource.Token),3);

            runningTasks.Add(task.Id, cancellationTokenSource);

            return await task;
        }
    }
}
