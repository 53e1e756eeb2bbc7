// Stand-in for the Xamarin.CommunityToolkit.Extensions namespace, which the app imports but does not use.
// Plain stand-in: this type only makes the namespace exist so the imports compile.
namespace Xamarin.CommunityToolkit.Extensions
{
    internal static class NamespacePlaceholder
    {
    }
}
