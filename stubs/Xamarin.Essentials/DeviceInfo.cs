// Stands in for Xamarin.Essentials.DeviceInfo and DevicePlatform. Plain stand-in: the device is
// an Android phone.
using System;

namespace Xamarin.Essentials
{
    /// <summary>A platform name; two values are equal when their names are.</summary>
    public readonly struct DevicePlatform : IEquatable<DevicePlatform>
    {
        private readonly string name;

        private DevicePlatform(string name)
        {
            this.name = name;
        }

        public static DevicePlatform Android { get; } = new DevicePlatform("Android");

        public static DevicePlatform iOS { get; } = new DevicePlatform("iOS");

        public bool Equals(DevicePlatform other) => string.Equals(name, other.name, StringComparison.Ordinal);

        public override bool Equals(object obj) => obj is DevicePlatform other && Equals(other);

        public override int GetHashCode() => name == null ? 0 : name.GetHashCode();

        public override string ToString() => name ?? string.Empty;

        public static bool operator ==(DevicePlatform left, DevicePlatform right) => left.Equals(right);

        public static bool operator !=(DevicePlatform left, DevicePlatform right) => !left.Equals(right);
    }

    public static class DeviceInfo
    {
        /// <summary>
        /// Always Android in this stub, unlike Xamarin.Essentials, which reports the running
        /// platform.
        /// </summary>
        public static DevicePlatform Platform { get; } = DevicePlatform.Android;

        /// <summary>
        /// Fixed here; Xamarin.Essentials gives the device's manufacturer.
        /// </summary>
        public static string Manufacturer { get; } = "Generic";
    }
}
