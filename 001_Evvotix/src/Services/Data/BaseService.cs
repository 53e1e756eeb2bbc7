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
    /// The app's services over 003's networking base: its connectivity check, retry policy and JSON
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

        protected Task<T> SerializeObjectAsync<T>(HttpContent content) where T : new()
        {
            return SerializeObjectAsync<T>(new HttpResponseMessage { Content = content });
        }
    }
}
