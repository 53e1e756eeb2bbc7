/*
 * Wraps the account endpoints of the LMS API. Each public method builds its request from its
 * arguments or from the stored user id, hands the started call to the base class's SendAsync for
 * retries, and reads the reply with ReadAsync. The two profile overloads differ only in how they
 * gather fields. Both end in UpdateUserProfile, which strips the null fields and posts the rest as
 * one compact JSON string.
 */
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
using Evvotix.Models;
using Evvotix.Services.Interfaces;
using Evvotix.Services.RefitAPI;
using Evvotix.ViewModels;
using Evvotix.ViewModels.Pages;
using Xamarin.Essentials.Interfaces;

namespace Evvotix.Services.Data
{
    /// <summary>
    /// The signed-in user's account: profile, password, email or mobile, password reset, and the
    /// linked Facebook, Google and Microsoft ids. Passwords are the hashes the models compute.
    /// </summary>
    public class AccountSettingService : BaseService, IAccountSettingService
    {
        /// <summary>
        /// One API wrapper is kept for the service's lifetime, pointed at the LMS base address;
        /// every call asks it for a client at UserInitiated priority.
        /// </summary>
        private IApiService<IAccountSettingApi> authApi = new ApiService<IAccountSettingApi>(ApiConstants.BaseLMS);

        public AccountSettingService(IConnectivity connectivity, IUserDialogs userDialogs, ISettingsService settingsService)
            : base(connectivity, userDialogs, settingsService)
        {
        }

        /// <summary>
        /// The signed-in user's profile.
        /// </summary>
        public async Task<UserDTO> GetUserProfile()
        {
            // The user id is read from the stored settings at call time, so the request follows
            // whichever user is signed in at that moment.
            var response = await SendAsync(authApi.GetApi(Priority.UserInitiated).LMS_GetUserProfile(_settingsService.UserIdSetting));
            // A failed status yields a new, empty UserDTO rather than an exception, so a caller
            // sees a failed request as an empty profile.
            return await ReadAsync<UserDTO>(response);
        }

        /// <summary>
        /// The profile comes from two view models: identity, grade and role from the base one, and
        /// contact, place, birth year, gender and avatar from the secondary one.
        /// </summary>
        public Task<UserDTO> UPDATEUSERPROFILE(BaseAccountViewModel baseModel, SecondaryAccountViewModel secondaryModel, CancellationToken cancellationToken)
        {
            // Key spellings, mixed case included (studingYear, YOB, AvatarId), are sent exactly as
            // written here; any value left null is dropped before sending.
            var profile = new JObject
            {
                ["userId"] = baseModel.UserId,
                ["fullName"] = baseModel.FullName,
                ["studingYear"] = baseModel.StudingYear,
                ["userRole"] = baseModel.UserRole,
                ["mobileNumber"] = secondaryModel.MobileNumber,
                ["country"] = secondaryModel.Country,
                ["governorate"] = secondaryModel.Governorate,
                ["YOB"] = secondaryModel.YOB,
                ["gender"] = secondaryModel.Gender,
                ["AvatarId"] = secondaryModel.AvatarId
            };
            return UpdateUserProfile(profile);
        }

        /// <summary>
        /// Sends the settings form's fields. The grade is sent only by the student forms that have
        /// one (StudingYear), the mobile only by the forms that show it.
        /// </summary>
        public Task<UserDTO> UPDATEUSERPROFILE(BaseAccountSetting accountSetting, CancellationToken cancellationToken = default)
        {
            // Unlike the other overload, grade and mobile are left out here and added below only
            // when the concrete setting type has them.
            var profile = new JObject
            {
                ["userId"] = accountSetting.UserId,
                ["fullName"] = accountSetting.FullName,
                ["userRole"] = accountSetting.UserRole,
                ["country"] = accountSetting.Country,
                ["governorate"] = accountSetting.Governorate,
                ["YOB"] = accountSetting.YOB,
                ["gender"] = accountSetting.Gender,
                ["AvatarId"] = accountSetting.AvatarId
            };
            // Reflection looks at the runtime type, not the declared BaseAccountSetting, so it
            // finds a StudingYear that only some subclasses declare.
            var studingYear = accountSetting.GetType().GetProperty("StudingYear");
            // Only a plain int property counts, so an int? or a text StudingYear is skipped and no
            // grade is sent. For example, a subclass with StudingYear = 3 adds "studingYear": 3.
            if (studingYear != null && studingYear.PropertyType == typeof(int))
            {
                // A grade of 0 is still sent, because only null values are stripped later.
                profile["studingYear"] = (int)studingYear.GetValue(accountSetting);
            }
            // The mobile is added only for NormalUser settings; for every other type the key is
            // absent.
            if (accountSetting is NormalUser normalUser)
            {
                profile["mobileNumber"] = normalUser.MobileNumber;
            }
            return UpdateUserProfile(profile);
        }

        public async Task<BaseDTO> UpdatePassword(string OldPassword, string NewPassword)
        {
            var response = await SendAsync(authApi.GetApi(Priority.UserInitiated).LMS_ChangePassword(new Dictionary<string, string> { ["UserId"] = _settingsService.UserIdSetting, ["OldPassword"] = OldPassword, ["NewPassword"] = NewPassword }));
            return await ReadAsync<BaseDTO>(response);
        }

        /// <summary>
        /// The new email and the new mobile go in one form with the password, so a caller changing
        /// only one of them still passes the other argument, possibly null.
        /// </summary>
        public async Task<BaseDTO> UpdateEmailOrMobileNumber(string NewEmail, string Password, string NewMobileNumber)
        {
            var response = await SendAsync(authApi.GetApi(Priority.UserInitiated).LMS_ChangeEmailOrMobileNumber(new Dictionary<string, string> { ["UserId"] = _settingsService.UserIdSetting, ["Password"] = Password, ["NewEmail"] = NewEmail, ["NewMobileNumber"] = NewMobileNumber }));
            return await ReadAsync<BaseDTO>(response);
        }

        public async Task<BaseDTO> ForgetPassword(string Email, string MobileNumber)
        {
            var response = await SendAsync(authApi.GetApi(Priority.UserInitiated).LMS_ForgetPassword(Email, MobileNumber));
            return await ReadAsync<BaseDTO>(response);
        }

        /// <summary>
        /// No user id is sent; the reset is identified only by the email or mobile and the
        /// verification code from the ForgetPassword step.
        /// </summary>
        public async Task<BaseDTO> ResetPassword(string Email, string MobileNumber, string VerificationCode, string NewPassword)
        {
            var response = await SendAsync(authApi.GetApi(Priority.UserInitiated).LMS_ResetPassword(new Dictionary<string, string> { ["Email"] = Email, ["MobileNumber"] = MobileNumber, ["VerificationCode"] = VerificationCode, ["NewPassword"] = NewPassword }));
            return await ReadAsync<BaseDTO>(response);
        }

        /// <summary>
        /// The link and unlink calls read a GlobalError reply. The user id comes from the model,
        /// not the settings, so the caller must fill it in.
        /// </summary>
        public async Task<GlobalError> AddFacebookAccount(AttachFacebookProfile model, CancellationToken cancellationToken = default)
        {
            var response = await SendAsync(authApi.GetApi(Priority.UserInitiated).LMS_AddUserFacebook(model.UserId, model.FacebookId));
            return await ReadAsync<GlobalError>(response);
        }

        public async Task<GlobalError> RemoveFacebookAccount(string UserId, CancellationToken cancellationToken = default)
        {
            var response = await SendAsync(authApi.GetApi(Priority.UserInitiated).LMS_RemoveUserFacebook(UserId));
            return await ReadAsync<GlobalError>(response);
        }

        public async Task<GlobalError> AddGoogleAccount(AttachGoogleProfile model, CancellationToken cancellationToken = default)
        {
            var response = await SendAsync(authApi.GetApi(Priority.UserInitiated).LMS_AddUserGoogle(model.UserId, model.GoogleId));
            return await ReadAsync<GlobalError>(response);
        }

        public async Task<GlobalError> RemoveGoogleAccount(string UserId, CancellationToken cancellationToken = default)
        {
            var response = await SendAsync(authApi.GetApi(Priority.UserInitiated).LMS_RemoveUsergoogle(UserId));
            return await ReadAsync<GlobalError>(response);
        }

        /// <summary>
        /// The Microsoft id travels as the OfficeId the server keeps.
        /// </summary>
        public async Task<GlobalError> AddMicrosoftAccount(AttachMicrosoftProfile model, CancellationToken cancellationToken = default)
        {
            var response = await SendAsync(authApi.GetApi(Priority.UserInitiated).LMS_AddUserMicrosoft(model.UserId, model.MicrosoftId));
            return await ReadAsync<GlobalError>(response);
        }

        public async Task<GlobalError> RemoveMicrosoftAccount(string UserId, CancellationToken cancellationToken = default)
        {
            var response = await SendAsync(authApi.GetApi(Priority.UserInitiated).LMS_RemoveUserMicrosoft(UserId));
            return await ReadAsync<GlobalError>(response);
        }

        #region Services
        /// <summary>
        /// Sends the profile as the JSON of the UserProfile value, without the fields that have no
        /// value, so the server changes only the ones given.
        /// </summary>
        private async Task<UserDTO> UpdateUserProfile(JObject profile)
        {
            // Only JSON null scalars are removed: a null string assigned above becomes a JValue
            // holding null, while 0 or an empty string stays. ToList copies the matches first,
            // because removing a property while enumerating Properties() would change the
            // collection mid-loop. For example, {"userId":"u1","country":null,"YOB":0} becomes
            // {"userId":"u1","YOB":0}.
            foreach (var empty in profile.Properties().Where(p => p.Value is JValue value && value.Value == null).ToList())
            {
                empty.Remove();
            }
            // Formatting.None gives compact JSON with no line breaks or indentation.
            string json = profile.ToString(Formatting.None);
            var response = await SendAsync(authApi.GetApi(Priority.UserInitiated).LMS_UpdateUserProfile2(json));
            return await ReadAsync<UserDTO>(response);
        }

        #endregion
    }
}
