// Stands in for the FFImageLoading and FFImageLoading.Common namespaces. Plain stand-in: the app
// imports them but uses nothing from them, so each holds only an internal marker type.
namespace FFImageLoading
{
    internal static class NamespaceMarker
    {
    }
}

namespace FFImageLoading.Common
{
    internal static class NamespaceMarker
    {
    }
}
