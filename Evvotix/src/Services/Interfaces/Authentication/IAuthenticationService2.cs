/*
 * Defines authentication for the app: sign-in, registration, mobile and email verification, and
 * synchronous checks on the current user. LoginUser and GETLOGINUSER take the same four identity
 * values as IAuthenticationApi.Login_User and differ only in result type, a raw
 * HttpResponseMessage versus a LoginResponseDTO. POSTLOGINUSER takes a whole LMS_LoginUser model
 * instead. Registration accepts either a RegisterViewModel or an LMS_RegisterUser.
 */
using Evvotix.DTO;
using Evvotix.DTO.Refit;
using Evvotix.Services.Interfaces.RefitAPI;
using Evvotix.ViewModels;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Evvotix.Services.Interfaces.Authentication
{
    public interface IAuthenticationService2
    {
        #region Implmentation

        Task<HttpResponseMessage> LoginUser(string userId, string passwordHash, string googleId, string facebookId, CancellationToken cancellationToken);

        Task<LoginDTO> POSTLOGINUSER(LMS_LoginUser model);

        Task<LoginResponseDTO> GETLOGINUSER(string userId, string passwordHash, string googleId, string facebookId, CancellationToken cancellationToken);

        Task<UserDTO> POSTREGISTERUSER(RegisterViewModel model, CancellationToken cancellationToken = default);

        Task<UserDTO> POSTREGISTERUSER(LMS_RegisterUser model, CancellationToken cancellationToken = default);

        Task<UserDTO> MOBILEVERIFICATION(string MobileNumber, string Code, CancellationToken cancellationToken);

        Task<UserDTO> MOBILERESENDSMS(string UserId, CancellationToken cancellationToken);

        Task<VerificationEmailDTO> RESENDEMAILVERIFICATION(string UserId, CancellationToken cancellationToken);

        /// <summary>
        /// The three members from here down are synchronous and take no arguments.
        /// </summary>
        bool IsUserAuthenticated();

        int GetCurrentUserRolePrefernces();

        void CreateUserForTest();

        #endregion
    }
}
