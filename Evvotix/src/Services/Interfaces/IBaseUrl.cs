/*
 * Supplies three strings synchronously: the value from Get, the app version and the OS version.
 */
namespace Evvotix.Services.Interfaces
{
    public interface IBaseUrl
    {
        string Get();
        string GetAppVersion();
        string GetOsVersion();
    }
}
