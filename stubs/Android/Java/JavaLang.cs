// Stand-in for Java.Lang.Object and Java.Lang.Throwable (the Java binding base types), and the
// Java.Interop namespace that MainActivity imports. Plain stand-in: plain .NET classes.
using System;

namespace Java.Lang
{
    /// <summary>Base of the bound Java classes (Context, Activity, ...).</summary>
    public class Object
    {
    }

    /// <summary>A Java exception; as in the binding, it is a .NET exception too.</summary>
    public class Throwable : Exception
    {
        public Throwable()
        {
        }

        public Throwable(string message)
            : base(message)
        {
        }
    }
}

namespace Java.Interop
{
    internal static class NamespacePlaceholder
    {
    }
}
