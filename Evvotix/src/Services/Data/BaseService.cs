using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Evvotix.Services.Interfaces;
using Xamarin.Essentials.Interfaces;

namespace Evvotix.Services.Data
{
    /// <summary>
    /// The app's services over Core.EvvoTix.Core's networking base: its connectivity check, retry policy and JSON
    /// reader, plus the settings of the signed-in user and the token of each running request.
    /// </summary>
    public class BaseService : Core.EvvoTix.Core.Networking.BaseService
    {
        protected readonly IUserDialogs _userDialogs;
        protected ISettingsService _settingsService;
        protected readonly Dictionary<int, CancellationTokenSource> runningTasks = new Dictionary<int, CancellationTokenSource>();

        public BaseService(IConnectivity connectivity, IUserDialogs userDialogs, ISettingsService settingsService)
        {
            _userDialogs = userDialogs;
            _settingsService = settingsService;
        }

        /// <summary>
        /// Reads the service's reply: JSON carried as the text of an XML document.
        /// </summary>
        protected Task<T> SerializeObjectAsync<T>(HttpResponseMessage response) where T : new()
        {
            return _jsonController.DeserializeObjectStringAsync<T>(response);
        }

        /// <summary>
        /// Runs the started request through the retry policy and registers it by its task id. The
        /// requests are started with CancellationToken.None rather than the caller's token: the
        /// policy retries a cancelled task without end.
        /// </summary>
        protected async Task<HttpResponseMessage> SendAsync(Task<HttpResponseMessage> request)
        {
            var tokenSource = new CancellationTokenSource();
            var task = RemoteRequestAsync(request, 3);
            runningTasks.Add(task.Id, tokenSource);
            return await task;
        }

        /// <summary>
        /// The reply read into T; a failed status gives a new T, an unreadable body null.
        /// </summary>
        protected async Task<T> ReadAsync<T>(HttpResponseMessage response) where T : new()
        {
            T ModelReturn = new T();
            if (response.IsSuccessStatusCode)
            {
                ModelReturn = await SerializeObjectAsync<T>(response);
            }
            return ModelReturn;
        }

        protected Task<T> SerializeObjectAsync<T>(HttpContent content) where T : new()
        {
            return SerializeObjectAsync<T>(new HttpResponseMessage { Content = content });
        }
    }
}
