// Stand-in for Plugin.DeviceOrientation (Plugin.DeviceOrientation.Abstractions): the orientation
// service and its values. Plain stand-in: see DeviceOrientationImplementation.
namespace Plugin.DeviceOrientation.Abstractions
{
    public enum DeviceOrientations
    {
        Portrait,
        Landscape
    }

    public interface IDeviceOrientation
    {
        DeviceOrientations CurrentOrientation { get; }

        void LockOrientation(DeviceOrientations orientation);

        void UnlockOrientation();
    }
}
