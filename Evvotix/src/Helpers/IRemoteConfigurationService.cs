/*
 * Contract for fetching and activating remote configuration, and for reading typed values by
 * string key.
 */
using System.Threading.Tasks;

namespace Evvotix.Helpers
{
    public interface IRemoteConfigurationService
    {
        Task FetchAndActivateAsync();
        Task<TInput> GetAsync<TInput>(string key);
    }
}
