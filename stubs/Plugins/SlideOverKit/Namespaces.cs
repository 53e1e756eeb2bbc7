// Stand-in for SlideOverKit: its namespace, which the app imports without using.
// Plain stand-in: a placeholder so the using directive compiles.
namespace SlideOverKit
{
    internal static class NamespacePlaceholder
    {
    }
}
