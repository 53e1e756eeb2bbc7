/*
 * Fetches the app configuration asynchronously; the cancellation token is optional.
 */
using Evvotix.DTO;
using System.Threading;
using System.Threading.Tasks;

namespace Evvotix.Services.Interfaces
{
    public interface IAppConfig
    {
        Task<AppConfigDTO> GetAppConfig(CancellationToken cancellationToken = default);
    }
}
