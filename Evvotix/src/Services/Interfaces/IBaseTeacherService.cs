/*
 * Generic contract that fetches one user's teacher list, typed as T.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Evvotix.Services.Interfaces
{
    public interface IBaseTeacherService<T>
    {
        Task<T> GetTeacherList(string userId, CancellationToken cancellationToken);
    }
}
