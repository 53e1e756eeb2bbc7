// Stand-in for Android.Content.PM and Android.Content.Res: the package manager, permissions, manifest
// enums and the configuration. Plain stand-in: every permission is granted; the app has one
// signature (fixed bytes); the device is in portrait.
using System;
using System.Collections.Generic;
using System.Text;

namespace Android.Content.PM
{
    public enum Permission
    {
        Denied = -1,
        Granted = 0
    }

    public enum ScreenOrientation
    {
        Unspecified = -1,
        Landscape = 0,
        Portrait = 1
    }

    [Flags]
    public enum ConfigChanges
    {
        Orientation = 0x80,
        ScreenLayout = 0x100,
        UiMode = 0x200,
        ScreenSize = 0x400,
        SmallestScreenSize = 0x800,
        FontScale = 0x40000000
    }

    [Flags]
    public enum PackageInfoFlags
    {
        Signatures = 0x40
    }

    public class PackageManager : Java.Lang.Object
    {
        /// <summary>
        /// Always gives Granted here, whatever the permission or package; Android answers by what
        /// the package has actually been granted.
        /// </summary>
        public Permission CheckPermission(string permName, string packageName)
        {
            return Permission.Granted;
        }

        /// <summary>
        /// Any name gives info here; Android throws NameNotFoundException for a package that is not
        /// installed.
        /// </summary>
        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            return new PackageInfo(packageName);
        }
    }

    public class PackageInfo : Java.Lang.Object
    {
        internal PackageInfo(string packageName)
        {
            PackageName = packageName;
            Signatures = new List<Signature> { new Signature(Encoding.UTF8.GetBytes("signature of " + packageName)) };
        }

        public string PackageName { get; }

        public IList<Signature> Signatures { get; }
    }

    public class Signature : Java.Lang.Object
    {
        private readonly byte[] bytes;

        public Signature(byte[] bytes)
        {
            this.bytes = bytes;
        }

        public byte[] ToByteArray()
        {
            return (byte[])bytes.Clone();
        }
    }
}

namespace Android.Content.Res
{
    public enum Orientation
    {
        Undefined = 0,
        Portrait = 1,
        Landscape = 2
    }

    public class Configuration : Java.Lang.Object
    {
        public Orientation Orientation { get; set; } = Orientation.Portrait;
    }
}
