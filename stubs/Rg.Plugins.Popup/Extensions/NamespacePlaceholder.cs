// Stand-in for the Rg.Plugins.Popup.Extensions namespace, which the app imports but does not use.
// Plain stand-in: this type only makes the namespace exist so the imports compile.
namespace Rg.Plugins.Popup.Extensions
{
    internal static class NamespacePlaceholder
    {
    }
}
