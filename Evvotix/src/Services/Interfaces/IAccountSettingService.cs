/*
 * Defines account maintenance for a user: reading and updating the profile, changing the password,
 * email or mobile number, recovering and resetting a password, and attaching or detaching
 * Facebook, Google and Microsoft logins. Profile calls return a UserDTO, credential calls return a
 * BaseDTO, and social-login calls return a GlobalError.
 */
using Evvotix.DTO;
using Evvotix.Models;
using Evvotix.ViewModels;
using Evvotix.ViewModels.Pages;
using System.Threading;
using System.Threading.Tasks;

namespace Evvotix.Services.Interfaces
{
    public interface IAccountSettingService
    {
        Task<UserDTO> GetUserProfile();

        /// <summary>
        /// This form-based overload takes base and secondary view models and requires a token; the
        /// next overload takes a single BaseAccountSetting and defaults the token.
        /// </summary>
        Task<UserDTO> UPDATEUSERPROFILE(BaseAccountViewModel baseModel, SecondaryAccountViewModel secondaryModel, CancellationToken cancellationToken);
        Task<UserDTO> UPDATEUSERPROFILE(BaseAccountSetting accountSetting, CancellationToken cancellationToken = default);
        /// <summary>
        /// These four credential calls take no cancellation token.
        /// </summary>
        Task<BaseDTO> UpdatePassword(string OldPassword, string NewPassword);
        Task<BaseDTO> UpdateEmailOrMobileNumber(string NewEmail, string Password, string NewMobileNumber);
        Task<BaseDTO> ForgetPassword(string Email, string MobileNumber);
        Task<BaseDTO> ResetPassword(string Email, string MobileNumber, string VerificationCode, string NewPassword);

        Task<GlobalError> AddFacebookAccount(AttachFacebookProfile model, CancellationToken cancellationToken = default);
        Task<GlobalError> RemoveFacebookAccount(string UserId, CancellationToken cancellationToken = default);

        Task<GlobalError> AddGoogleAccount(AttachGoogleProfile model, CancellationToken cancellationToken = default);
        Task<GlobalError> RemoveGoogleAccount(string UserId, CancellationToken cancellationToken = default);

        Task<GlobalError> AddMicrosoftAccount(AttachMicrosoftProfile model, CancellationToken cancellationToken = default);
        Task<GlobalError> RemoveMicrosoftAccount(string UserId, CancellationToken cancellationToken = default);
    }
}
