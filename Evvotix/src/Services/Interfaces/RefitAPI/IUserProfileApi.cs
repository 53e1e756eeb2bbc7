/*
 * Describes the profile endpoints for Refit; each method returns a raw HttpResponseMessage and
 * sends the Accept header declared on the interface.
 */
using Refit;
using Evvotix.DTO;
using System.Net.Http;
using System.Threading.Tasks;

namespace Evvotix.Services.Interfaces.RefitAPI
{
    [Headers("Accept: API_KEY_PLACEHOLDER")]
    public interface IUserProfileApi
    {
        [Get("/LMS.asmx/LMS_GetUserProfile")]
        Task<HttpResponseMessage> LMS_GetUserProfile(string UserId);

        [Headers("Content-Type: application/x-www-form-urlencoded")]
        [Post("/LMS.asmx/LMS_UpdateUserProfile")]
        Task<HttpResponseMessage> LMS_UpdateUserProfile([Body(BodySerializationMethod.UrlEncoded)] LMS_UpdateUserProfile model);

        /// <summary>
        /// Uses the same path as the POST above, but as a GET with the whole profile in one
        /// UserProfile query value.
        /// </summary>
        [Get("/LMS.asmx/LMS_UpdateUserProfile")]
        Task<HttpResponseMessage> LMS_UpdateUserProfile2(string UserProfile);

        [Get("/LMS.asmx/LMS_GetGovernorateList")]
        Task<HttpResponseMessage> LMS_GetGovernorateList();

        [Get("/LMS.asmx/LMS_LogoutUser")]
        Task<HttpResponseMessage> LMS_LogoutUser(string UserId);

        /// <summary>
        /// UserRoll becomes a query value, for example ?UserRoll=2.
        /// </summary>
        [Get("/LMS.asmx/LMS_GetAvatarList")]
        Task<HttpResponseMessage> LMS_GetAvatarList(int UserRoll);
    }
}
