using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Prism;
using Prism.Ioc;
using Refit;
using Polly;
using Xamarin.Essentials.Interfaces;
using Core.EvvoTix.Core.Constants;
using Core.EvvoTix.Core.Helper.Json;

namespace Core.EvvoTix.Core.Networking
{
    public class BaseService 
    {
        protected readonly IConnectivity _connectivity;
        protected readonly IJsonController _jsonController;
        protected HttpClient _httpClient;


        /// <summary>
        /// Resolves its dependencies from the Prism container, so the application must be
        /// initialised and these types registered before any service is constructed.
        /// </summary>
        public BaseService()
        {
            _connectivity = PrismApplicationBase.Current.Container.Resolve<IConnectivity>();
            _jsonController = PrismApplicationBase.Current.Container.Resolve<IJsonController>();
            // The API address is used as the client name, so every service sharing that address
            // gets the same cached client.
            _httpClient = PrismApplicationBase.Current.Container.Resolve<IHttpClientFactory>().CreateClient(AppConstants.GetApiUrl());
        }

        /// <summary>
        /// retry is both the number of retries and the base of the backoff: with 3 the delays are
        /// 3, 9 and 27 seconds, and then the failure reaches the caller.
        /// </summary>
        protected async Task<TData> RemoteRequestAsync<TData>(Task<TData> task, int retry = 3)
            where TData: HttpResponseMessage, new()
        {
            // Offline, the caller gets a default-constructed response instead of an exception and
            // must check it.
            if (_connectivity.NetworkAccess != Xamarin.Essentials.NetworkAccess.Internet)
                return new TData();

            // Retries on network errors, 408 responses and cancellations; the same task is awaited
            // again, so a faulted task fails again on each attempt until the retries run out.
            return await Policy.Handle<WebException>()
                               .Or<ApiException>(ex => ex.StatusCode == HttpStatusCode.RequestTimeout)
                               .Or<TaskCanceledException>()
                               .WaitAndRetryAsync(retry, retryAttempt =>
                                                TimeSpan.FromSeconds(Math.Pow(retry, retryAttempt)))
                               .ExecuteAsync(async () => await task);
        }

    }
}
