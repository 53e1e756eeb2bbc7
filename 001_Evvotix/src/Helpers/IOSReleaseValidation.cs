using Xamarin.Forms;

namespace Evvotix.Helpers
{
    /// <summary>
    /// The social sign-in buttons are held back in the iOS release build; other platforms show them.
    /// </summary>
    public static class IOSReleaseValidation
    {
        public static bool CheckVisibleComponent()
        {
            return Device.RuntimePlatform != Device.iOS;
        }
    }
}
