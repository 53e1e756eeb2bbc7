// Stand-in for the Sharpnado.TaskMonitor namespace, which the app imports without using.
// Plain stand-in: a placeholder so the using directive compiles.
namespace Sharpnado.TaskMonitor
{
    internal static class NamespacePlaceholder
    {
    }
}
