// Stand-in for Plugin.Badge (Xam.Plugin.Badge): the Plugin.Badge.Abstractions namespace, which the
// app imports without using. Plain stand-in: a placeholder so the using directive compiles.
namespace Plugin.Badge.Abstractions
{
    internal static class NamespacePlaceholder
    {
    }
}
