// Stand-in for Plugin.FacebookClient: the Facebook sign-in service.
// Plain stand-in: see FacebookClientManager.
using System;
using System.Threading.Tasks;

namespace Plugin.FacebookClient
{
    public interface IFacebookClient
    {
        bool IsLoggedIn { get; }

        void Logout();

        /// <summary>Raised with the outcome of RequestUserDataAsync.</summary>
        event EventHandler<FBEventArgs<string>> OnUserData;

        /// <summary>Signs in if needed and asks for the user's fields; the outcome comes through OnUserData.</summary>
        Task RequestUserDataAsync(string[] fields, string[] permissions);
    }

    public enum FacebookActionStatus
    {
        Canceled,
        Unauthorized,
        Completed,
        Error
    }

    public class FBEventArgs<T> : EventArgs
    {
        public FBEventArgs(T data, FacebookActionStatus status, string message = "")
        {
            Data = data;
            Status = status;
            Message = message;
        }

        /// <summary>The user's fields as JSON when Status is Completed.</summary>
        public T Data { get; }

        public FacebookActionStatus Status { get; }

        public string Message { get; }
    }
}
