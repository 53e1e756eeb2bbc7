/*
 * Fetches one student's profile as a raw string rather than as a DTO.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Evvotix.Services.Interfaces
{
    public interface IChildProfileService
    {
        Task<string> GetStudentProfile(string userId, CancellationToken cancellationToken);
    }
}
