/*
 * Plain message logging at five levels (debug, info, warning, error and fatal), with an Initialize
 * that takes an Assembly and its name.
 */
using System.Reflection;

namespace Evvotix.Services.Interfaces.LogService
{
    public interface ILogService
    {
        // Init
        void Initialize(Assembly assembly, string assemblyName);

        // Methodes
        void LogDebug(string message);
        void LogError(string message);
        void LogFatal(string message);
        void LogInfo(string message);
        void LogWarning(string message);
    }
}
