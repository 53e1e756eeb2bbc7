/*
 * Declares one Refit GET that fetches the app configuration and returns it as a raw
 * HttpResponseMessage.
 */
using Refit;
using System.Net.Http;
using System.Threading.Tasks;
using Evvotix.DTO;

namespace Evvotix.Services.RefitAPI
{
    [Headers("Accept: "+Constants.Header.Key)]
    public interface IAppConfigAPI
    {
        [Get("/LMS.asmx/LMS_GetAppConfig")]
        Task<HttpResponseMessage> LMS_GetAppConfig();
    }
}
