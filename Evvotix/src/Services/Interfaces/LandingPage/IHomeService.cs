/*
 * Fetches the landing page list wrapped in a Result rather than as a bare DTO.
 */
using Evvotix.DTO;
using Evvotix.Networking.Result;
using System.Threading.Tasks;

namespace Evvotix.Services.Interfaces.LandingPage
{
    public interface IHomeService
    {
        Task<Result<LandingDTO>> FETCHLANDINGPAGELIST();
    }
}
