// Stand-in for the Xamarin.CommunityToolkit.Helpers namespace, which the app imports but does not use.
// Plain stand-in: this type only makes the namespace exist so the imports compile.
namespace Xamarin.CommunityToolkit.Helpers
{
    internal static class NamespacePlaceholder
    {
    }
}
