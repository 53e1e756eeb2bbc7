// Stand-in for Plugin.GoogleClient: the Google sign-in service.
// Plain stand-in: see GoogleClientManager.
using System;
using System.Threading.Tasks;
using Plugin.GoogleClient.Shared;

namespace Plugin.GoogleClient
{
    public interface IGoogleClientManager
    {
        /// <summary>The signed-in user's token; empty when nobody is signed in.</summary>
        string AccessToken { get; }

        void Logout();

        /// <summary>Shows the sign-in; the outcome comes through OnLogin.</summary>
        Task LoginAsync();

        event EventHandler<GoogleClientResultEventArgs<GoogleUser>> OnLogin;
    }

    public enum GoogleActionStatus
    {
        Canceled,
        Unauthorized,
        Completed,
        Error
    }

    public class GoogleClientResultEventArgs<T> : EventArgs
    {
        public GoogleClientResultEventArgs(T data, GoogleActionStatus status, string message = "")
        {
            Data = data;
            Status = status;
            Message = message;
        }

        public T Data { get; }

        public GoogleActionStatus Status { get; }

        public string Message { get; }
    }
}
