/*
 * Declares Refit bindings for lesson LO activities: a cancellable GET of a lesson's LO list, and
 * form-encoded POSTs that insert and update an activity.
 */
using System.Net.Http;
using System.Threading.Tasks;
using Refit;
using System.Threading;
using Evvotix.DTO.Refit;
using Evvotix.DTO;

namespace Evvotix.Services.RefitAPI
{
    [Headers("Accept: "+Constants.Header.Key)]
    public interface ILOActivityApi
    {
        [Get("/LMS.asmx/LMS_GetLessonLOList")]
        Task<HttpResponseMessage> LMS_GetLessonLOList(string LessonId,string userId,string RequestType, CancellationToken cancellationToken);

        /// <summary>
        /// The model's properties are serialized as a URL-encoded form body, which matches the
        /// Content-Type header declared with it.
        /// </summary>
        [Headers("Content-Type: application/x-www-form-urlencoded")]
        [Post("/LMS.asmx/LMS_LOActivityInsert")]
        Task<HttpResponseMessage> LMS_LOActivityInsert([Body(BodySerializationMethod.UrlEncoded)]LMS_LOActivityInsert model);

        [Headers("Content-Type: application/x-www-form-urlencoded")]
        [Post("/LMS.asmx/LMS_LOActivityUpdate")]
        Task<HttpResponseMessage> LMS_LOActivityUpdate([Body(BodySerializationMethod.UrlEncoded)]LMS_LOActivityUpdate model);
    }
}
