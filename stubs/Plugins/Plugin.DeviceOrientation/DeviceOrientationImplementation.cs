// Stand-in for Plugin.DeviceOrientation: the static entry point and the service behind it.
// Plain stand-in: no screen turns; it remembers the lock and reports the locked orientation.
using Plugin.DeviceOrientation.Abstractions;

namespace Plugin.DeviceOrientation
{
    public static class CrossDeviceOrientation
    {
        public static IDeviceOrientation Current => DeviceOrientationImplementation.Instance;
    }

    public class DeviceOrientationImplementation : IDeviceOrientation
    {
        public static DeviceOrientationImplementation Instance { get; } = new DeviceOrientationImplementation();

        /// <summary>
        /// Called by the activity when the screen turned; takes any value whose name contains
        /// "Portrait" or "Landscape". Ignored while the orientation is locked.
        /// </summary>
        public static void NotifyOrientationChange(object orientation)
        {
            string name = orientation?.ToString() ?? string.Empty;
            if (Instance.LockedOrientation != null)
            {
                return;
            }
            if (name.Contains("Landscape"))
            {
                Instance.CurrentOrientation = DeviceOrientations.Landscape;
            }
            else if (name.Contains("Portrait"))
            {
                Instance.CurrentOrientation = DeviceOrientations.Portrait;
            }
        }

        /// <summary>The app starts in portrait, as its activity asks.</summary>
        public DeviceOrientations CurrentOrientation { get; private set; } = DeviceOrientations.Portrait;

        /// <summary>The orientation locked by the app; null when unlocked.</summary>
        public DeviceOrientations? LockedOrientation { get; private set; }

        public void LockOrientation(DeviceOrientations orientation)
        {
            LockedOrientation = orientation;
            CurrentOrientation = orientation;
        }

        public void UnlockOrientation()
        {
            LockedOrientation = null;
        }
    }
}
