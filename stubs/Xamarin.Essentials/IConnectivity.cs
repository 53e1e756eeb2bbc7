// Stands in for Xamarin.Essentials.Interfaces.IConnectivity and its implementation. Real work:
// ConnectivityImplementation reports the stand-in Connectivity's state, for registering in the
// app's container as IConnectivity.
namespace Xamarin.Essentials.Interfaces
{
    public interface IConnectivity
    {
        NetworkAccess NetworkAccess { get; }
    }

    public class ConnectivityImplementation : IConnectivity
    {
        public NetworkAccess NetworkAccess => Connectivity.NetworkAccess;
    }
}
