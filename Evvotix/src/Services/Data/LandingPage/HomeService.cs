using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Fusillade;
using Evvotix.Constant;
using Evvotix.DTO;
using Evvotix.Networking.Result;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.LandingPage;
using Evvotix.Services.Interfaces.RefitAPI;
using Xamarin.Essentials.Interfaces;

namespace Evvotix.Services.Data.LandingPage
{
    /// <summary>
    /// The landing page's sections, for visitors who are not signed in.
    /// </summary>
    public class HomeService : BaseService, IHomeService
    {
        private IApiService<IHomeApi> authApi = new ApiService<IHomeApi>(ApiConstants.BaseLMS);

        public HomeService(IConnectivity connectivity, IUserDialogs userDialogs, ISettingsService settingsService)
            : base(connectivity, userDialogs, settingsService)
        {
        }

        /// <summary>
        /// Success with the sections (the list may be empty); Unexpected when the request fails or
        /// the reply has no section list.
        /// </summary>
        public async Task<Result<LandingDTO>> FETCHLANDINGPAGELIST()
        {
            var tokenSource = new CancellationTokenSource();
            // The source's token goes with the request, so cancelling the source cancels it.
            var task = RemoteRequestAsync(authApi.GetApi(Priority.UserInitiated).LMS_GetHomeSectionItems(tokenSource.Token), 3);
            runningTasks.Add(task.Id, tokenSource);
            var response = await task;
            if (!response.IsSuccessStatusCode)
            {
                return new UnexpectedResult<LandingDTO>(response.ReasonPhrase);
            }
            LandingDTO landing = await SerializeObjectAsync<LandingDTO>(response);
            if (landing?.ListSection == null)
            {
                return new UnexpectedResult<LandingDTO>("The landing sections could not be read.");
            }
            return new SuccessResult<LandingDTO>(landing);
        }
    }
}
