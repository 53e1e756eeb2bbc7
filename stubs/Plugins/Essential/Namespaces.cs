// Stand-in for the Essential, Essential.Interfaces and Essential.HelperServices namespaces, which
// the app imports without using. Plain stand-in: placeholders so the using directives compile.
namespace Essential
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace Essential.Interfaces
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace Essential.HelperServices
{
    internal static class NamespacePlaceholder
    {
    }
}
