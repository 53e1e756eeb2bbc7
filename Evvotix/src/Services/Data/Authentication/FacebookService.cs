/*
 * Signs users in and out through the cross-platform Facebook client singleton and returns their
 * profile. Both login methods first log out any existing session and reset the shared
 * socialLoginData field. They then attach a one-shot OnUserData handler that fills that field
 * according to the reported status, await RequestUserDataAsync, and return the field. Exceptions
 * are swallowed, so callers always get a profile object and must inspect its Status.
 */
using System;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Plugin.FacebookClient;
using Evvotix.Models.SocialMedia;
using Evvotix.Services.Interfaces.Authentication;

namespace Evvotix.Services.Data.Authentication
{
    public class FacebookService : IFacebookService
    {
        /// <summary>
        /// Obtained once from CrossFacebookClient.Current; every method here works on this same
        /// client.
        /// </summary>
        private IFacebookClient _facebookService;
        
        /// <summary>
        /// Shared by both login methods and written by the event handler, so two logins running at
        /// once would overwrite each other's result.
        /// </summary>
        private FacebookProfile socialLoginData;

        public FacebookService()
        {
            _facebookService = CrossFacebookClient.Current;
        }

        /// <summary>
        /// Returns "Success" when an open session was closed, or an empty string otherwise. The
        /// work is synchronous and wrapped in a completed task.
        /// </summary>
        public Task<string> LogoutAsync()
        {
            if (_facebookService.IsLoggedIn)
            {
                _facebookService.Logout();
                return Task.FromResult("Success");
            }

            return Task.FromResult(string.Empty);
        }

        public async Task<FacebookProfile> LoginFacebookAsync()
        {
            try
            {
                // Logging out first makes the client run a fresh login rather than reuse the
                // current session.
                if (_facebookService.IsLoggedIn)
                    _facebookService.Logout();

                // Declared as null before the lambda is assigned, so the lambda can refer to
                // itself when unsubscribing.
                EventHandler<FBEventArgs<string>> userDataDelegate = null;
                // Created before subscribing so that the non-Completed cases have an object on
                // which to record their status.
                socialLoginData = new FacebookProfile();
                userDataDelegate = (object sender, FBEventArgs<string> e) =>
                {
                    switch (e.Status)
                    {
                        case FacebookActionStatus.Completed:
                            // Only Completed replaces the object with the deserialized user data.
                            // The other cases keep the fresh profile and set only Status; any
                            // other status leaves it untouched.
                            socialLoginData = UserDataFormat(e.Data);
                            socialLoginData.Status = FacebookActionStatus.Completed;
                            break;
                        case FacebookActionStatus.Unauthorized:
                            socialLoginData.Status = FacebookActionStatus.Unauthorized;
                            break;
                        case FacebookActionStatus.Canceled:
                            socialLoginData.Status = FacebookActionStatus.Canceled;
                            break;
                        case FacebookActionStatus.Error:
                            socialLoginData.Status = FacebookActionStatus.Error;
                            break;
                    }

                    // Removing itself makes the handler one-shot, so later events from the shared
                    // client neither overwrite this result nor stack up extra handlers.
                    _facebookService.OnUserData -= userDataDelegate;
                };
                _facebookService.OnUserData += userDataDelegate;

                string[] fbRequestFields = { "email", "first_name", "picture", "gender", "last_name" };
                string[] fbPermisions = { "email" };

                await _facebookService.RequestUserDataAsync(fbRequestFields, fbPermisions);
                
           }
            catch (Exception)
            {

            }

            // Returns whatever the handler had written by the time the await finished, or the
            // fresh profile if the request threw.
            return socialLoginData;
        }

        /// <summary>
        /// Maps the JSON text of the user data onto FacebookProfile by property name.
        /// </summary>
        private FacebookProfile UserDataFormat(string data)
        {
            return JsonConvert.DeserializeObject<FacebookProfile>(data);
        }


        public async Task<FacebookProfile> LoginUserAsync()
        {
            try
            {
                if (_facebookService.IsLoggedIn)
                    _facebookService.Logout();

                EventHandler<FBEventArgs<string>> userDataDelegate = null;
                socialLoginData = new FacebookProfile();
                userDataDelegate = (object sender, FBEventArgs<string> e) =>
                {
                    // Null event arguments are ignored, which leaves the handler attached for the
                    // next event.
                    if (e == null)
                        return;

                    switch (e.Status)
                    {
                        case FacebookActionStatus.Completed:
                            socialLoginData = UserDataFormat(e.Data);
                            socialLoginData.Status = FacebookActionStatus.Completed;
                            break;
                        case FacebookActionStatus.Unauthorized:
                            socialLoginData.Status = FacebookActionStatus.Unauthorized;
                            break;
                        case FacebookActionStatus.Canceled:
                            socialLoginData.Status = FacebookActionStatus.Canceled;
                            break;
                        case FacebookActionStatus.Error:
                            socialLoginData.Status = FacebookActionStatus.Error;
                            break;
                    }

                    _facebookService.OnUserData -= userDataDelegate;
                };
                _facebookService.OnUserData += userDataDelegate;

                // Adds the birthday field and the user_birthday permission to what
                // LoginFacebookAsync requests.
                string[] fbRequestFields = { "email", "first_name", "picture", "gender", "last_name", "birthday" };
                string[] fbPermisions = { "email", "user_birthday" };

                await _facebookService.RequestUserDataAsync(fbRequestFields, fbPermisions);
                
                
            }
            catch (Exception)
            {

            }
            return socialLoginData;
        }
    }
}
