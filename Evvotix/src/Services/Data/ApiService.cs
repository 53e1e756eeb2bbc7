/*
 * Holds two Refit clients of T, one for background and one for user-initiated requests. Each is
 * built on first use with its own HttpClient at the same base address. GetApi returns the
 * background client only for Priority.Background; every other priority gets the user-initiated
 * one. Lazy's default mode builds each client just once, even if two first calls run at the same
 * time.
 */
using System;
using System.Net.Http;
using Fusillade;
using Refit;
using Evvotix.Services.Interfaces;

namespace Evvotix.Services.Data
{
    /// <summary>
    /// One Refit client of T for each request priority, all on the given service address.
    /// </summary>
    public class ApiService<T> : IApiService<T>
    {
        private readonly Lazy<T> _background;
        private readonly Lazy<T> _userInitiated;

        public ApiService(string apiBaseAddress)
        {
            _background = new Lazy<T>(() => CreateClient(apiBaseAddress));
            _userInitiated = new Lazy<T>(() => CreateClient(apiBaseAddress));
        }

        public T GetApi(Priority priority = Priority.UserInitiated)
        {
            return priority == Priority.Background ? _background.Value : _userInitiated.Value;
        }

        private static T CreateClient(string apiBaseAddress)
        {
            return RestService.For<T>(new HttpClient { BaseAddress = new Uri(apiBaseAddress) });
        }
    }
}
