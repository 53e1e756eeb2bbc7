/*
 * Declares a synchronous yes-or-no connection check.
 */
namespace Evvotix.Services.Interfaces
{
    public interface IConnectionService
    {
        bool IsConnected();
    }
}
