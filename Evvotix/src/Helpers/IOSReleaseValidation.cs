using Xamarin.Forms;

namespace Evvotix.Helpers
{
    /// <summary>
    /// What the iOS build shows while it is under store review: there the social log in and the
    /// premium marks are hidden; every other platform shows them.
    /// </summary>
    public static class IOSReleaseValidation
    {
        public static bool CheckVisibleComponent()
        {
            return Device.RuntimePlatform != Device.iOS;
        }
    }
}
