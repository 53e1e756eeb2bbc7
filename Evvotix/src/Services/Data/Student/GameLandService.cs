/*
 * Fetches the game-land list from the LMS API. GetGameLandList calls GetGameLand, which sends the
 * Refit request through the base class's RemoteRequestAsync at background priority and records the
 * task in runningTasks. The response body is deserialized only when the status is a success.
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
using Evvotix.Services.Interfaces.LogService;
using Evvotix.Services.Interfaces.Student;
using Evvotix.Services.RefitAPI;
using Evvotix.ViewModels;
using Xamarin.Essentials.Interfaces;

namespace Evvotix.Services.Data.Student
{
    public class GameLandService : BaseService, IGameLandService
    {
	
		/// <summary>
		/// Refit-backed client built against ApiConstants.BaseLMS, created once per service
		/// instance; GetApi picks the Fusillade priority on each call.
		/// </summary>
		IApiService<IGameLandApi> authApi = new ApiService<IGameLandApi>(ApiConstants.BaseLMS);
        public GameLandService(IConnectivity connectivity, IUserDialogs userDialogs, ISettingsService settingsService, ICloudLogService cloudLogService)
            : base(connectivity, userDialogs, settingsService)
        {
        }

		public async Task<GameLandDTO> GetGameLandList()
		{
			CancellationTokenSource tokenSource = new CancellationTokenSource();
			GameLandDTO ModelReturn = new GameLandDTO();
			var response = await GetGameLand(tokenSource.Token);
			if (response.IsSuccessStatusCode)
			{
				// On a non-success status this line is skipped, so the caller gets the empty
				// GameLandDTO created above rather than null.
				ModelReturn = await SerializeObjectAsync<GameLandDTO>(response);
			}
			return ModelReturn;
		}
		public async Task<HttpResponseMessage> GetGameLand(CancellationToken cancellationToken)
		{
			CancellationTokenSource tokenSource = new CancellationTokenSource();
			var task = RemoteRequestAsync(authApi.GetApi(Priority.Background).LMS_GameLandList());
			runningTasks.Add(task.Id, tokenSource);
			return await task;
		}
	}
}
