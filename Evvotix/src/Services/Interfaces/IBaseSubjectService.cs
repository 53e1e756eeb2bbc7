/*
 * Generic contract that fetches the subjects available for a grade, typed as T.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Evvotix.Services.Interfaces
{
    public interface IBaseSubjectService<T>
    {
        Task<T> GETAVAILABLESUBJECTS(string gradeId, CancellationToken cancellationToken);
    }
}
