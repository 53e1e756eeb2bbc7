/*
 * Generic contract that fetches one user's class list, typed as T.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Evvotix.Services.Interfaces
{
    public interface IBaseClassService<T>
    {
        Task<T> GetClassesList(string userId, CancellationToken cancellationToken);
    }
}
