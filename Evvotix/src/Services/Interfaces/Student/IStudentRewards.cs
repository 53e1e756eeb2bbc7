/*
 * Fetches one user's rewards as a RewardDTO; the call can be cancelled through the token.
 */
using Evvotix.DTO;
using System.Threading;
using System.Threading.Tasks;

namespace Evvotix.Services.Interfaces.Student
{
    public interface IStudentRewards
    {
        Task<RewardDTO> GetStudentReward(string UserId, CancellationToken cancellationToken);
    }
}
