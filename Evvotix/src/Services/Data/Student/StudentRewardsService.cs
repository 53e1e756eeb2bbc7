/*
 * Fetches a student's rewards from LMS_GetNewRewards and returns them as a RewardDTO. When the
 * response is not 2xx, the newly constructed empty RewardDTO is returned instead.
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
    public class StudentRewardsService : BaseService, IStudentRewards
    {
        IApiService<IStudentRewardsAPI> authApi =
            new ApiService<IStudentRewardsAPI>(ApiConstants.BaseLMS);
        public StudentRewardsService(IConnectivity connectivity, IUserDialogs userDialogs, ISettingsService settingsService) : base(connectivity, userDialogs, settingsService)
        {

        }

        /// <summary>
        /// The caller's token is forwarded to the helper, which replaces it before the request is
        /// made.
        /// </summary>
        public async Task<RewardDTO> GetStudentReward(string UserId, CancellationToken cancellationToken)
        {
            RewardDTO ModelReturn = new RewardDTO();

            HttpResponseMessage Response = await GetStudentRewardData(UserId, cancellationToken);
            if (Response.IsSuccessStatusCode)
            {
                ModelReturn = await SerializeObjectAsync<RewardDTO>(Response);
            }

            return ModelReturn;

        }

        /// <summary>
        /// Replaces the incoming token with one from a new source that cancels after 10000 ms, so
        /// the request is limited to 10 seconds whatever the caller passed. That same source is
        /// stored in runningTasks under the task's Id.
        /// </summary>
        private async Task<HttpResponseMessage> GetStudentRewardData(string UserId, CancellationToken cancellationTokens)
        {

            CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
            cancellationTokenSource.CancelAfter(10000);
            cancellationTokens = cancellationTokenSource.Token;
            var task = RemoteRequestAsync(authApi.GetApi().LMS_GetNewRewards(UserId, cancellationTokens),3);

            runningTasks.Add(task.Id, cancellationTokenSource);

            return await task;
        }
    }
}
