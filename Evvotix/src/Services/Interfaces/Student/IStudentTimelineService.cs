/*
 * Fetches one user's timeline progress and accepts a cancellation token.
 */
using Evvotix.DTO;
using System.Threading;
using System.Threading.Tasks;

namespace Evvotix.Services.Interfaces.Student
{
    public interface IStudentTimelineService
    {
        Task<LMS_TimelineProgressDTO> GetStudentTimelineService(string UserId, CancellationToken cancellationToken);
    }
}
