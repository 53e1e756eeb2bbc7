using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Fusillade;
using Evvotix.Constant;
using Evvotix.DTO;
using Evvotix.DTO.Refit;
using Evvotix.Models;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Authentication;
using Evvotix.Services.Interfaces.RefitAPI;
using Evvotix.ViewModels;
using Xamarin.Essentials.Interfaces;

namespace Evvotix.Services.Data.Authentication
{
    /// <summary>
    /// Log in, sign up and verification of the mobile number or email against the LMS. Passwords
    /// travel only as the hashes the models compute.
    /// </summary>
    public class AuthenticationService2 : BaseService, IAuthenticationService2
    {
        private IApiService<IAuthenticationApi> authApi = new ApiService<IAuthenticationApi>(ApiConstants.BaseLMS);
        private readonly IPrefernceSetting _prefernceSetting;

        public AuthenticationService2(IConnectivity connectivity, IUserDialogs userDialogs, ISettingsService settingsService, IPrefernceSetting prefernceSetting)
            : base(connectivity, userDialogs, settingsService)
        {
            _prefernceSetting = prefernceSetting;
        }

        #region Implmentation

        public async Task<HttpResponseMessage> LoginUser(string userId, string passwordHash, string googleId, string facebookId, CancellationToken cancellationToken)
        {
            return await SendAsync(authApi.GetApi(Priority.UserInitiated).Login_User(userId, passwordHash, googleId, facebookId, CancellationToken.None));
        }

        /// <summary>
        /// Posts the one filled identity (email or mobile with the hash, or a social id). An
        /// unreadable reply gives null; a failed status gives an empty LoginDTO (ErrorCode -1).
        /// </summary>
        public async Task<LoginDTO> POSTLOGINUSER(LMS_LoginUser model)
        {
            var response = await SendAsync(authApi.GetApi(Priority.UserInitiated).Post_Login_User(model));
            return await ReadAsync<LoginDTO>(response);
        }

        public async Task<LoginResponseDTO> GETLOGINUSER(string userId, string passwordHash, string googleId, string facebookId, CancellationToken cancellationToken)
        {
            var response = await LoginUser(userId, passwordHash, googleId, facebookId, cancellationToken);
            return await ReadAsync<LoginResponseDTO>(response);
        }

        /// <summary>
        /// Copies the sign-up form into the LMS_RegisterUser form and posts it.
        /// </summary>
        public Task<UserDTO> POSTREGISTERUSER(RegisterViewModel model, CancellationToken cancellationToken = default)
        {
            var form = new LMS_RegisterUser
            {
                fullName = model.FullName,
                email = model.Email,
                googleId = model.GoogleId,
                facebookId = model.FacebookId,
                passwordHash = model.PasswordHash,
                studingYear = model.StudingYear,
                userRole = model.UserRole,
                mobileNumber = model.MobileNumber,
                country = model.Country,
                governorate = model.Governorate,
                YOB = model.YOB,
                gender = model.Gender,
                sendEmail = model.SendEmail
            };
            return POSTREGISTERUSER(form, cancellationToken);
        }

        public async Task<UserDTO> POSTREGISTERUSER(LMS_RegisterUser model, CancellationToken cancellationToken = default)
        {
            var response = await SendAsync(authApi.GetApi(Priority.UserInitiated).LMS_Post_RegisterUser(model));
            return await ReadAsync<UserDTO>(response);
        }

        public async Task<UserDTO> MOBILEVERIFICATION(string MobileNumber, string Code, CancellationToken cancellationToken)
        {
            var response = await SendAsync(authApi.GetApi(Priority.UserInitiated).LMS_mobileverification(MobileNumber, Code, CancellationToken.None));
            return await ReadAsync<UserDTO>(response);
        }

        public async Task<UserDTO> MOBILERESENDSMS(string UserId, CancellationToken cancellationToken)
        {
            var response = await SendAsync(authApi.GetApi(Priority.UserInitiated).LMS_mobileresendsms(UserId, CancellationToken.None));
            return await ReadAsync<UserDTO>(response);
        }

        public async Task<VerificationEmailDTO> RESENDEMAILVERIFICATION(string UserId, CancellationToken cancellationToken)
        {
            var response = await SendAsync(authApi.GetApi(Priority.UserInitiated).LMS_ResendEmail(UserId, CancellationToken.None));
            return await ReadAsync<VerificationEmailDTO>(response);
        }

        /// <summary>
        /// Someone is signed in when the settings hold a user id.
        /// </summary>
        public bool IsUserAuthenticated()
        {
            return !string.IsNullOrEmpty(_settingsService.UserIdSetting);
        }

        /// <summary>
        /// The role kept in Preferences by PrefernceSetting; 0 when nobody is stored.
        /// </summary>
        public int GetCurrentUserRolePrefernces()
        {
            return _prefernceSetting.GetCurrentUserRole();
        }

        /// <summary>
        /// Signs in a local test student (grade 1) without asking the server, to try the student
        /// screens. Nothing in the app calls it.
        /// </summary>
        public void CreateUserForTest()
        {
            var user = new User
            {
                UserId = "test-student",
                FullName = "Test Student",
                StudingYear = 1,
                UserRole = UserRole.Student,
                EmailConfirmed = true,
                Email = "test-student@evvotix.example"
            };
            _prefernceSetting.SetPreferences(user);
            _settingsService.InsertOrUpdateUserSetting(user);
        }

        #endregion

    }
}
