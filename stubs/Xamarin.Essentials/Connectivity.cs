// Stands in for Xamarin.Essentials.Connectivity and NetworkAccess. Real work: the network state
// is whatever the host last set with SetNetworkAccess (Internet at start).
namespace Xamarin.Essentials
{
    public enum NetworkAccess
    {
        Unknown,
        None,
        Internet
    }

    public static class Connectivity
    {
        private static volatile NetworkAccess networkAccess = NetworkAccess.Internet;

        public static NetworkAccess NetworkAccess => networkAccess;

        /// <summary>For the host: turns the stand-in network on (Internet) or off (None).</summary>
        public static void SetNetworkAccess(NetworkAccess access)
        {
            networkAccess = access;
        }
    }
}
