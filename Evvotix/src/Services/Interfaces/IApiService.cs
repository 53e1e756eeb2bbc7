/*
 * Hands out a T for a Fusillade request priority, using UserInitiated when none is given.
 */
using Fusillade;

namespace Evvotix.Services.Interfaces
{
    public interface IApiService<T>
    {
        T GetApi(Priority priority = Priority.UserInitiated);
    }
}
