#pragma warning disable
#pragma warning disable 1591

namespace DrabeNor
{
    using global::System;
    using global::System.ComponentModel;

    /// <summary>
    /// Declared in this assembly because the Xamarin linker recognises a preserve attribute by its
    /// name, so members marked with it are kept even when nothing references them.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    [global::System.AttributeUsage(global::System.AttributeTargets.Class | global::System.AttributeTargets.Constructor |
        global::System.AttributeTargets.Delegate | global::System.AttributeTargets.Enum |
        global::System.AttributeTargets.Event | global::System.AttributeTargets.Field |
        global::System.AttributeTargets.Interface | global::System.AttributeTargets.Method |
        global::System.AttributeTargets.Property | global::System.AttributeTargets.Struct)]
    sealed class PreserveAttribute : System.Attribute
    {
        public bool AllMembers;
        public bool Conditional;
    }
}
#pragma warning restore 1591
#pragma warning restore
