/*
 * Fetches the current teacher's monthly activity report for one activity type from the LMS
 * service. The public method awaits a private helper and deserializes the body into
 * TeacherReportDTO on a success status; otherwise it returns an empty one.
 */
using Acr.UserDialogs;
using Fusillade;
using Evvotix.Constant;
using Evvotix.DTO.Teacher;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Teacher;
using Evvotix.Services.RefitAPI;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Xamarin.Essentials.Interfaces;

namespace Evvotix.Services.Data.Teacher
{
   public class TeacherReportsService:BaseService,ITeacherReportService
    {
        IApiService<ITeacherReportAPI> authApi = new ApiService<ITeacherReportAPI>(ApiConstants.BaseLMS);

        public TeacherReportsService(IConnectivity connectivity, IUserDialogs userDialogs, ISettingsService settingsService) : base(connectivity, userDialogs, settingsService)
        {


        }

        public async Task<TeacherReportDTO> GetTeacherMonthlyActivityReportService(int ActivityTypeId, CancellationToken cancellationToken)
        {
            TeacherReportDTO ModelReturn = new TeacherReportDTO();
            // The caller's token is passed along here rather than replaced by a new source.
            var response= await GetTeacherMonthlyActivityReport(ActivityTypeId, cancellationToken);
            if (response.IsSuccessStatusCode)
            {
                ModelReturn = await SerializeObjectAsync<TeacherReportDTO>(response);

            }
            return ModelReturn;

        }

        async Task<System.Net.Http.HttpResponseMessage> GetTeacherMonthlyActivityReport(int ActivityTypeId, CancellationToken cancellationToken)
        {
            var TaskTokenSource = new CancellationTokenSource();
            // The caller's cancellationToken goes into LMS_GetTeacherMonthlyActivity together with
            // UserIdSetting and ActivityTypeId. The source created above is only registered in
            // runningTasks under the task's Id, and its token is not used by this request.
            var task = RemoteRequestAsync(authApi.GetApi(Priority.UserInitiated).LMS_GetTeacherMonthlyActivity(_settingsService.UserIdSetting, ActivityTypeId, cancellationToken), 3);
            runningTasks.Add(task.Id, TaskTokenSource);
            return await task;
        }

    }
}
