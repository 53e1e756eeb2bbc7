/*
 * Declares a Refit contract for account-setting calls to an LMS web service. Refit builds the
 * implementation at runtime from these attributes, so each method sends one HTTP request and
 * returns the raw HttpResponseMessage, leaving status checks and body parsing to the caller. GET
 * methods send their arguments as query-string values named after the parameters. POST methods
 * send a url-encoded form built from a model or from a dictionary whose keys become the field
 * names.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Refit;
using Evvotix.DTO;

namespace Evvotix.Services.RefitAPI
{
    /// <summary>
    /// Attached to the interface, this Accept header goes on every request made through it.
    /// </summary>
    [Headers("Accept: " + Constants.Header.Key)]
    public interface IAccountSettingApi
    {
        [Headers("Content-Type: application/x-www-form-urlencoded")]
        [Post("/LMS.asmx/LMS_UpdateUserProfile")]
        Task<HttpResponseMessage> LMS_UpdateUserProfile([Body(BodySerializationMethod.UrlEncoded)]LMS_UpdateUserProfile model);

        /// <summary>
        /// Uses the same path as the POST above but as a GET, so the whole profile goes into the
        /// URL as one UserProfile query value instead of into a body.
        /// </summary>
        [Get("/LMS.asmx/LMS_UpdateUserProfile")]
        Task<HttpResponseMessage> LMS_UpdateUserProfile2(string UserProfile);

        [Get("/LMS.asmx/LMS_GetUserProfile")]
        Task<HttpResponseMessage> LMS_GetUserProfile(string UserId);

        /// <summary>
        /// The dictionary keys become form field names, so they must match the names the service
        /// reads; Refit url-encodes the values.
        /// </summary>
        [Post("/LMS.asmx/LMS_ChangePassword")]
        Task<HttpResponseMessage> LMS_ChangePassword([Body(BodySerializationMethod.UrlEncoded)] Dictionary<string, string> form);

        [Post("/LMS.asmx/LMS_ChangeEmailOrMobileNumber")]
        Task<HttpResponseMessage> LMS_ChangeEmailOrMobileNumber([Body(BodySerializationMethod.UrlEncoded)] Dictionary<string, string> form);

        [Get("/LMS.asmx/LMS_ForgetPassword")]
        Task<HttpResponseMessage> LMS_ForgetPassword(string Email, string MobileNumber);

        [Post("/LMS.asmx/LMS_ResetPassword")]
        Task<HttpResponseMessage> LMS_ResetPassword([Body(BodySerializationMethod.UrlEncoded)] Dictionary<string, string> form);


        [Get("/LMS.asmx/LMS_AddUserFacebook")]
        Task<HttpResponseMessage> LMS_AddUserFacebook(string UserId, string FacebookId);

        [Get("/LMS.asmx/LMS_RemoveUserFacebook")]
        Task<HttpResponseMessage> LMS_RemoveUserFacebook(string UserId);

        [Get("/LMS.asmx/LMS_AddUserGoogle")]
        Task<HttpResponseMessage> LMS_AddUserGoogle(string UserId, string GoogleId);

        [Get("/LMS.asmx/LMS_RemoveUsergoogle")]
        Task<HttpResponseMessage> LMS_RemoveUsergoogle(string UserId);

        [Get("/LMS.asmx/LMS_AddUserMicrosoft")]
        Task<HttpResponseMessage> LMS_AddUserMicrosoft(string UserId, string OfficeId);

        [Get("/LMS.asmx/LMS_RemoveUserMicrosoft")]
        Task<HttpResponseMessage> LMS_RemoveUserMicrosoft(string UserId);
    }
}
