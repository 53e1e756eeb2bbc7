/*
 * Fetches the game land list, taking no arguments and no token.
 */
using Evvotix.DTO;
using System.Threading.Tasks;

namespace Evvotix.Services.Interfaces.Student
{
    public interface IGameLandService
    {
        Task<GameLandDTO> GetGameLandList();
    }
}
