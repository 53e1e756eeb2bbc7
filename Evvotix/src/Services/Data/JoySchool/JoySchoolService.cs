/*
 * Calls the LMS endpoints for the JoySchool partner. The two checks and the read take a user id
 * from the caller, and account creation builds a form from the account model. Every call goes
 * through SendAsync and ReadAsync, so a failed status comes back as a new, empty result object
 * rather than an exception.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Fusillade;
using Evvotix.Constant;
using Evvotix.DTO.JoySchool;
using Evvotix.Models;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.JoySchool;
using Evvotix.Services.RefitAPI;
using Xamarin.Essentials.Interfaces;

namespace Evvotix.Services.Data.JoySchool
{
    /// <summary>
    /// The user's JoySchool (Selah Joy) partner subscription and account. The account's password
    /// is the partner site's own and is sent as the user typed it.
    /// </summary>
    public class JoySchoolService : BaseService, IJoySchoolService
    {
        /// <summary>
        /// One wrapper at the LMS base address is shared by all four calls, each at UserInitiated
        /// priority.
        /// </summary>
        private IApiService<IJoySchoolAPI> authApi = new ApiService<IJoySchoolAPI>(ApiConstants.BaseLMS);

        public JoySchoolService(IConnectivity connectivity, IUserDialogs userDialogs, ISettingsService settingsService)
            : base(connectivity, userDialogs, settingsService)
        {
        }

        public async Task<JoySchoolSubscribtionDTO> CheckJoyUserSubscribtion(string UserId)
        {
            var response = await SendAsync(authApi.GetApi(Priority.UserInitiated).LMS_CheckJoyUserSubscription(UserId, CancellationToken.None));
            return await ReadAsync<JoySchoolSubscribtionDTO>(response);
        }

        /// <summary>
        /// The account is made for the model's user, or the signed-in user when it names none.
        /// </summary>
        public async Task<GlobalError> CreateSelahJoyAccount(JoySchoolAccountDTO model)
        {
            // A null or empty model UserId falls back to the stored user id. For example, a model
            // with UserId "" creates the account for the signed-in user.
            string userId = string.IsNullOrEmpty(model.UserId) ? _settingsService.UserIdSetting : model.UserId;
            // The form carries the email, password and parent name exactly as they are in the
            // model; no hashing or trimming happens here.
            var response = await SendAsync(authApi.GetApi(Priority.UserInitiated).LMS_CreateSelahJoyAccount(new Dictionary<string, string> { ["UserId"] = userId, ["Email"] = model.Email, ["Password"] = model.Password, ["ParentName"] = model.ParentName }, CancellationToken.None));
            return await ReadAsync<GlobalError>(response);
        }

        public async Task<JoySchoolCheckSubscribedDTO> CheckSelahJoyAccount(string UserId)
        {
            var response = await SendAsync(authApi.GetApi(Priority.UserInitiated).LMS_CheckSelahJoyAccount(UserId, CancellationToken.None));
            return await ReadAsync<JoySchoolCheckSubscribedDTO>(response);
        }

        /// <summary>
        /// Reads the account back into the same DTO type that CreateSelahJoyAccount takes, so a
        /// failed status gives an empty JoySchoolAccountDTO.
        /// </summary>
        public async Task<JoySchoolAccountDTO> GetSelahJoyAccount(string UserId)
        {
            var response = await SendAsync(authApi.GetApi(Priority.UserInitiated).LMS_GetSelahJoyAccount(UserId, CancellationToken.None));
            return await ReadAsync<JoySchoolAccountDTO>(response);
        }

        #region Services
        #endregion
    }
}
