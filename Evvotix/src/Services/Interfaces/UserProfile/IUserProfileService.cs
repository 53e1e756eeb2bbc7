/*
 * Declares the user profile contract: avatar and governorate lookups, profile fetch, logout,
 * profile update from either of two models, and a year-of-birth list.
 */
using System.Threading;
using System.Threading.Tasks;
using Evvotix.DTO;
using Evvotix.DTO.Refit;
using Evvotix.Models;
using Evvotix.ViewModels;

namespace Evvotix.Services.Interfaces.UserProfile
{
    public interface IUserProfileService
    {
        /// <summary>
        /// The avatar and governorate lookups each come in two forms, one returning a view model
        /// and one a DTO.
        /// </summary>
        Task<AvatarsViewModel> GETAVATARLIST(int userRoll, CancellationToken cancellationToken = default);
        Task<AvatarDTO> GetAvatarCollection(int userRoll, CancellationToken cancellationToken = default);

        Task<GovernorateViewModel> GETGOVERNMENTLIST(CancellationToken cancellationToken = default);
        Task<GovernoratDTO> GetGovernorateCollection(CancellationToken cancellationToken = default);

        Task<UserDTO> GetUserProfile(string UserId, CancellationToken cancellationToken);

        Task<Error> UserLogout(string UserId, CancellationToken cancellationToken);

        Task<UserDTO> UPDATEUSERPROFILE(SecondaryProfile model, CancellationToken cancellationToken = default);
        Task<UserDTO> UPDATEUSERPROFILE(LMS_RegisterUser model, CancellationToken cancellationToken = default);

        /// <summary>
        /// This is the only synchronous member, and it takes no token.
        /// </summary>
        YearsOfBirthModel GetYOBList( );

    }
}
