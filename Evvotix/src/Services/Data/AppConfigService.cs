/*
 * Fetches the app configuration from the LMS service and turns the response into an AppConfigDTO.
 * GetAppConfig calls GetAppInfo, which sends the request through the inherited RemoteRequestAsync
 * at background priority with the argument 3. Before awaiting, it records the task's id with a new
 * CancellationTokenSource in the inherited runningTasks. A null or non-success response yields a
 * new, empty DTO rather than an exception.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Evvotix.Constant;
using Evvotix.DTO;
using Evvotix.Services.Interfaces;
using Evvotix.Services.RefitAPI;
using Xamarin.Essentials.Interfaces;

namespace Evvotix.Services.Data
{
    public class AppConfigService : BaseService, IAppConfig
    {
        /// <summary>
        /// Built once per service instance, so each request from this instance goes to
        /// ApiConstants.BaseLMS.
        /// </summary>
        private IApiService<IAppConfigAPI> authApi = new ApiService<IAppConfigAPI>(ApiConstants.BaseLMS);

        public AppConfigService(IConnectivity connectivity, IUserDialogs userDialogs, ISettingsService settingsService) : base(connectivity, userDialogs, settingsService)
        {
        }

        public async Task<AppConfigDTO> GetAppConfig(CancellationToken cancellationToken)
        {
            AppConfigDTO ModelReturn = new AppConfigDTO();
            HttpResponseMessage res = await GetAppInfo();
            // Both checks must pass before deserializing; otherwise the empty DTO created above is
            // returned.
            if (res != null)
            {
                if (res.IsSuccessStatusCode)
                {
                    ModelReturn = await SerializeObjectAsync<AppConfigDTO>(res);
                }
            }
            return ModelReturn;
        }

        private async Task<HttpResponseMessage> GetAppInfo()
        {
            var ss = new CancellationTokenSource();
            var task = RemoteRequestAsync(authApi.GetApi(Fusillade.Priority.Background).LMS_GetAppConfig(), 3);
            runningTasks.Add(task.Id, ss);
            return await task;
        }
    }
}
