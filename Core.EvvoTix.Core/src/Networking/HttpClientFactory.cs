/*
 * Keeps one HttpClient for each name and uses the name itself as the base address, so repeated
 * calls with the same URL get the same client.
 */
using System;
using System.Collections.Concurrent;
using System.Net.Http;

namespace Core.EvvoTix.Core.Networking
{
    public class HttpClientFactory : IHttpClientFactory
    {
        private readonly ConcurrentDictionary<string, HttpClient> _httpClients;

        public HttpClientFactory()
        {
            _httpClients = new ConcurrentDictionary<string, HttpClient>();
        }

        public HttpClient CreateClient(string name)
        {
            if (_httpClients.TryGetValue(name, out HttpClient client))
                return client;

            // The name must be an absolute URI, or the Uri constructor throws. If two callers
            // race, TryAdd keeps only the first client, and each caller still returns its own.
            client = new HttpClient() { BaseAddress = new Uri(name)};

            _ = _httpClients.TryAdd(name, client);

            return client;
        }
    }
}
