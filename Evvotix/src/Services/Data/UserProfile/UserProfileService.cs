using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Fusillade;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Evvotix.Constant;
using Evvotix.DTO;
using Evvotix.DTO.Refit;
using Evvotix.Models;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.RefitAPI;
using Evvotix.Services.Interfaces.UserProfile;
using Evvotix.ViewModels;
using Xamarin.Essentials.Interfaces;

namespace Evvotix.Services.Data.UserProfile
{
    /// <summary>
    /// The user's profile: the avatar and governorate lists the profile forms offer, reading and
    /// updating the profile, and logging out.
    /// </summary>
    public class UserProfileService : BaseService, IUserProfileService
    {
        private IApiService<IUserProfileApi> authApi = new ApiService<IUserProfileApi>(ApiConstants.BaseLMS);

        public UserProfileService(IConnectivity connectivity, IUserDialogs userDialogs, ISettingsService settingsService)
            : base(connectivity, userDialogs, settingsService)
        {
        }

        /// <summary>
        /// The role's avatars as view models; the list is empty, never null, when none arrive.
        /// </summary>
        public async Task<AvatarsViewModel> GETAVATARLIST(int userRoll, CancellationToken cancellationToken = default)
        {
            AvatarDTO avatars = await GetAvatarCollection(userRoll, cancellationToken);
            var ModelReturn = new AvatarsViewModel { ViewModel = new List<AvatarViewModel>() };
            if (avatars?.ListAvatar != null)
            {
                ModelReturn.ViewModel = avatars.ListAvatar
                    .Select(avatar => new AvatarViewModel { Id = avatar.Id, UserType = avatar.UserType, Image = avatar.img })
                    .ToList();
            }
            return ModelReturn;
        }

        public async Task<AvatarDTO> GetAvatarCollection(int userRoll, CancellationToken cancellationToken = default)
        {
            var response = await SendAsync(authApi.GetApi(Priority.UserInitiated).LMS_GetAvatarList(userRoll));
            return await ReadAsync<AvatarDTO>(response);
        }

        /// <summary>
        /// The governorates; the list is empty, never null, when none arrive.
        /// </summary>
        public async Task<GovernorateViewModel> GETGOVERNMENTLIST(CancellationToken cancellationToken = default)
        {
            GovernoratDTO governorates = await GetGovernorateCollection(cancellationToken);
            var ModelReturn = new GovernorateViewModel();
            if (governorates?.ListGovernorat != null)
            {
                ModelReturn.Governorates = governorates.ListGovernorat;
            }
            return ModelReturn;
        }

        public async Task<GovernoratDTO> GetGovernorateCollection(CancellationToken cancellationToken = default)
        {
            var response = await SendAsync(authApi.GetApi(Priority.UserInitiated).LMS_GetGovernorateList());
            return await ReadAsync<GovernoratDTO>(response);
        }

        public async Task<UserDTO> GetUserProfile(string UserId, CancellationToken cancellationToken)
        {
            var response = await SendAsync(authApi.GetApi(Priority.UserInitiated).LMS_GetUserProfile(UserId));
            return await ReadAsync<UserDTO>(response);
        }

        public async Task<Error> UserLogout(string UserId, CancellationToken cancellationToken)
        {
            var response = await SendAsync(authApi.GetApi(Priority.UserInitiated).LMS_LogoutUser(UserId));
            return await ReadAsync<Error>(response);
        }

        /// <summary>
        /// Sends the profile step after sign-up (mobile, country, governorate, birth year, gender,
        /// avatar) as the JSON of the UserProfile value.
        /// </summary>
        public Task<UserDTO> UPDATEUSERPROFILE(SecondaryProfile model, CancellationToken cancellationToken = default)
        {
            return UpdateUserProfile(JObject.FromObject(model));
        }

        public Task<UserDTO> UPDATEUSERPROFILE(LMS_RegisterUser model, CancellationToken cancellationToken = default)
        {
            return UpdateUserProfile(JObject.FromObject(model));
        }

        /// <summary>
        /// 101 birth years, newest first: this year down to a hundred years ago; id and name are
        /// both the year.
        /// </summary>
        public YearsOfBirthModel GetYOBList()
        {
            var ModelReturn = new YearsOfBirthModel();
            int thisYear = DateTime.Now.Year;
            for (int i = 0; i <= 100; i++)
            {
                ModelReturn.YOB.Add(new YearsOfBirth { id = thisYear - i, name = (thisYear - i).ToString() });
            }
            return ModelReturn;
        }

        #region Services
        /// <summary>
        /// Sends the fields that have a value, so the server changes only those. The user id comes
        /// from the settings when the model has none (LMS_RegisterUser carries no id).
        /// </summary>
        private async Task<UserDTO> UpdateUserProfile(JObject profile)
        {
            foreach (var empty in profile.Properties().Where(p => p.Value is JValue value && value.Value == null).ToList())
            {
                empty.Remove();
            }
            if (profile.GetValue("userId", StringComparison.OrdinalIgnoreCase) == null
                && !string.IsNullOrEmpty(_settingsService.UserIdSetting))
            {
                profile["userId"] = _settingsService.UserIdSetting;
            }
            string json = profile.ToString(Formatting.None);
            var response = await SendAsync(authApi.GetApi(Priority.UserInitiated).LMS_UpdateUserProfile2(json));
            return await ReadAsync<UserDTO>(response);
        }

        #endregion
    }
}
