/*
 * Signs users in and out through the cross-platform Google client singleton. LoginAsync logs out
 * any open session, resets the shared googleProfile, and attaches a one-shot OnLogin handler that
 * records the outcome. It then awaits the client's LoginAsync and returns the profile. Exceptions
 * are swallowed, so callers must check Status.
 */
using System;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Plugin.GoogleClient;
using Evvotix.Models.SocialMedia;
using Evvotix.Services.Interfaces.Authentication;

namespace Evvotix.Services.Data.Authentication
{
    public class GoogleService : IGoogleService
    {
        private readonly IGoogleClientManager _googleService;
        
        /// <summary>
        /// Written by the login handler and returned by LoginAsync, so concurrent logins would
        /// share it.
        /// </summary>
        private GoogleUser googleProfile;
        
        public GoogleService()
        {
            _googleService = CrossGoogleClient.Current;
        }

        public async Task<GoogleUser> LoginAsync()
        {
            try
            {
                // A non-empty access token is taken as the sign of an open session.
                if (!String.IsNullOrEmpty(_googleService.AccessToken))
                    _googleService.Logout();

                // Created before subscribing so that failed outcomes have an object on which to
                // set their status.
                googleProfile = new GoogleUser();
                EventHandler<GoogleClientResultEventArgs<Plugin.GoogleClient.Shared.GoogleUser>> userLoginDelegate = null;
                
                userLoginDelegate = (object sender, GoogleClientResultEventArgs<Plugin.GoogleClient.Shared.GoogleUser> e) =>
                {
                    // Null arguments are ignored, and the handler stays attached.
                    if (e == null)
                        return;

                    switch (e.Status)
                    {
                        case GoogleActionStatus.Completed:
                            // Round-trips the plugin's user object through JSON to copy it into
                            // the app's GoogleUser type by matching property names.
                            var userDataString = JsonConvert.SerializeObject(e.Data);
                            googleProfile = JsonConvert.DeserializeObject<GoogleUser>(userDataString);
                            googleProfile.Status = GoogleActionStatus.Completed;
                            break;
                        case GoogleActionStatus.Canceled:
                            googleProfile.Status = GoogleActionStatus.Canceled;
                            break;
                        case GoogleActionStatus.Unauthorized:
                            googleProfile.Status = GoogleActionStatus.Unauthorized;
                            break;
                        case GoogleActionStatus.Error:
                            googleProfile.Status = GoogleActionStatus.Error;
                            break;
                    }

                    // Unsubscribing here keeps later logins from firing this handler again.
                    _googleService.OnLogin -= userLoginDelegate;
                };
                _googleService.OnLogin += userLoginDelegate;
                await _googleService.LoginAsync();
            }
            catch (Exception)
            {

            }

            // Holds the handler's result if it ran before the await returned, and otherwise the
            // fresh profile.
            return googleProfile;
        }


        /// <summary>
        /// Returns "Success" after logging out an open session, or an empty string when there was
        /// no token.
        /// </summary>
        public Task<string> LogoutAsync()
        {
            if (!String.IsNullOrEmpty(_googleService.AccessToken))
            {
                _googleService.Logout();
                return Task.FromResult("Success");
            }

            return Task.FromResult(string.Empty);
        }
    }


}
