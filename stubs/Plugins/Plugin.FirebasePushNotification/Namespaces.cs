// Stand-in for the Plugin.FirebasePushNotification.Abstractions namespace, which the app imports
// without using. Plain stand-in: a placeholder so the using directive compiles.
namespace Plugin.FirebasePushNotification.Abstractions
{
    internal static class NamespacePlaceholder
    {
    }
}
