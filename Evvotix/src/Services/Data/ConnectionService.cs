/*
 * Reports a connection only when Xamarin.Essentials sees full internet access, so local or
 * constrained access counts as offline.
 */
using Evvotix.Services.Interfaces;
using Xamarin.Essentials;

namespace Evvotix.Services.Data
{
    /// <summary>
    /// To get Network connection 
    /// </summary>
    public class ConnectionService : IConnectionService
    {
        public bool IsConnected()
        {
            return Connectivity.NetworkAccess == NetworkAccess.Internet;
        }
    }
}
