/*
 * Loads a student's timeline progress report. GetStudentTimelineService awaits the private
 * GetStudentProgressReport, which starts LMS_GetProgressTimeLineReport through RemoteRequestAsync
 * and records a source in runningTasks. The response is deserialized into LMS_TimelineProgressDTO
 * only for a 2xx status.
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
    public class StudentProgressTimelineReportService : BaseService, IStudentTimelineService
    {
        IApiService<IStudentTimelineAPI> authApi =
          new ApiService<IStudentTimelineAPI>(ApiConstants.BaseLMS);

        public StudentProgressTimelineReportService(IConnectivity connectivity, IUserDialogs userDialogs, ISettingsService settingsService) : base(connectivity, userDialogs, settingsService)
        {

        }

        /// <summary>
        /// A non-2xx response returns the empty DTO built first rather than null.
        /// </summary>
        public async Task<LMS_TimelineProgressDTO> GetStudentTimelineService(string UserId, CancellationToken cancellationToken)
        {
            CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
            LMS_TimelineProgressDTO ModelReturn = new LMS_TimelineProgressDTO();

            HttpResponseMessage Response = await GetStudentProgressReport(UserId, cancellationTokenSource.Token);
            if (Response.IsSuccessStatusCode)
            {
                ModelReturn = await SerializeObjectAsync<LMS_TimelineProgressDTO>(Response);
            }

            return ModelReturn;

        }

   
        private async Task<HttpResponseMessage> GetStudentProgressReport(string UserId, CancellationToken cancellationToken)
        {

            CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();

            // This endpoint takes only the user id, so no token is handed to the API call itself.
            // The registration below still stores a source under the task's Id.
            var task = RemoteRequestAsync(authApi.GetApi().LMS_GetProgressTimeLineReport(UserId),3);

            runningTasks.Add(task.Id, cancellationTokenSource);

            return await task;
        }
    }
}
