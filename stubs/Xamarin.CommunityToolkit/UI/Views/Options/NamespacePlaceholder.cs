// Stand-in for the Xamarin.CommunityToolkit.UI.Views.Options namespace, which the app imports but does not use.
// Plain stand-in: this type only makes the namespace exist so the imports compile.
namespace Xamarin.CommunityToolkit.UI.Views.Options
{
    internal static class NamespacePlaceholder
    {
    }
}
