// Stand-in for Rg.Plugins.Popup's platform start-up call (Rg.Plugins.Popup.Popup.Init).
// Plain stand-in: there is no platform layer to start, so Init does nothing.
namespace Rg.Plugins.Popup
{
    /// <summary>
    /// Platform start-up entry point that the Android activity calls.
    /// </summary>
    public static class Popup
    {
        /// <summary>
        /// Does nothing; kept so the activity's start-up code compiles and runs unchanged.
        /// </summary>
        public static void Init(object activity)
        {
        }
    }
}
