/*
 * Declares a Refit GET with no parameters that returns the game land list unparsed.
 */
using Refit;
using System.Net.Http;
using System.Threading.Tasks;
using Evvotix.DTO;

namespace Evvotix.Services.RefitAPI
{
    [Headers("Accept: " + Constants.Header.Key)]
    public interface IGameLandApi
    {
        [Get("/LMS.asmx/LMS_GameLandList")]
        Task<HttpResponseMessage> LMS_GameLandList();
    }
}
