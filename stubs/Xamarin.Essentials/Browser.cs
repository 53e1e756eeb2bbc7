// Stands in for Xamarin.Essentials.Browser. Real work on the host's side: no browser opens;
// each URL is recorded in OpenedUrls and announced by UrlOpened for the host to show.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Browser
    {
        private static readonly List<string> openedUrls = new List<string>();

        /// <summary>Raised with the URL each time the app opens one.</summary>
        public static event EventHandler<string> UrlOpened;

        /// <summary>Every URL opened so far, oldest first.</summary>
        public static IReadOnlyList<string> OpenedUrls
        {
            get
            {
                lock (openedUrls)
                {
                    return openedUrls.ToArray();
                }
            }
        }

        public static Task<bool> OpenAsync(string uri)
        {
            lock (openedUrls)
            {
                openedUrls.Add(uri);
            }
            UrlOpened?.Invoke(null, uri);
            return Task.FromResult(true);
        }
    }
}
