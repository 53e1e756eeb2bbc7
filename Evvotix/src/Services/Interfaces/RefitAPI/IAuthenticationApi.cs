/*
 * Describes the LMS.asmx authentication endpoints for Refit, which generates the HTTP client from
 * this interface. Every method returns the raw HttpResponseMessage, so callers must read and
 * deserialize the body themselves. Every request carries the Accept header declared on the
 * interface, and the POST methods send their model's properties as URL-encoded form fields.
 */
using Refit;
using Evvotix.DTO.Refit;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Evvotix.Services.Interfaces.RefitAPI
{
    [Headers("Accept: API_KEY_PLACEHOLDER")]
    public interface IAuthenticationApi
    {
        [Headers("Content-Type: application/x-www-form-urlencoded")]
        [Post("/LMS.asmx/LMS_LoginUser")]
        Task<HttpResponseMessage> Post_Login_User([Body(BodySerializationMethod.UrlEncoded)] LMS_LoginUser model);

        /// <summary>
        /// Refit fills each {name} token from the parameter of the same name and URL-encodes it;
        /// for example, a userId of "a b" is sent as userIdOrEmail=a%20b. The CancellationToken is
        /// not sent.
        /// </summary>
        [Headers("Content-Type: application/x-www-form-urlencoded")]
        [Get("/LMS.asmx/LMS_LoginUser?userIdOrEmail={userId}&passwordHash={passwordHash}&googleId={googleId}&facebookId={facebookId}")]
        Task<HttpResponseMessage> Login_User(string userId, string passwordHash, string googleId, string facebookId, CancellationToken cancellationToken);

        [Headers("Content-Type: application/x-www-form-urlencoded")]
        [Post("/LMS.asmx/LMS_RegisterUser")]
        Task<HttpResponseMessage> LMS_Post_RegisterUser([Body(BodySerializationMethod.UrlEncoded)] LMS_RegisterUser model);

        /// <summary>
        /// Uses the same model and encoding as LMS_Post_RegisterUser but posts to the WithOffice
        /// endpoint.
        /// </summary>
        [Headers("Content-Type: application/x-www-form-urlencoded")]
        [Post("/LMS.asmx/LMS_RegisterUserWithOffice")]
        Task<HttpResponseMessage> LMS_Post_RegisterUserWithOffice([Body(BodySerializationMethod.UrlEncoded)] LMS_RegisterUser model);

        [Get("/LMS.asmx/LMS_RegisterUser?fullName={fullName}&email={email}&googleId={googleId}&facebookId={facebookId}&passwordHash={passwordHash}&studingYear={studingYear}&userRole={userRole}&mobileNumber={mobileNumber}&country={country}&governorate={governorate}&YOB={YOB}&gender={gender}&sendEmail={sendEmail}")]
        Task<HttpResponseMessage> LMS_RegisterUser(string fullName, string email, string googleId, string facebookId,
            string passwordHash, int studingYear, int userRole, string mobileNumber, int country, int governorate, int YOB,
            int gender, bool sendEmail, CancellationToken cancellationToken);

        /// <summary>
        /// With no template here, Refit appends the parameters as query values, giving
        /// ?MobileNumber=...&amp;Code=...; the two resend calls below add ?UserId=... in the same
        /// way.
        /// </summary>
        [Get("/LMS.asmx/LMS_mobileverification")]
        Task<HttpResponseMessage> LMS_mobileverification(string MobileNumber, string Code, CancellationToken cancellationToken);

        [Get("/LMS.asmx/LMS_ResendSMS")]
        Task<HttpResponseMessage> LMS_mobileresendsms(string UserId, CancellationToken cancellationToken);

        [Get("/LMS.asmx/LMS_ResendEmail")]
        Task<HttpResponseMessage> LMS_ResendEmail(string UserId, CancellationToken cancellationToken);
    }
}
