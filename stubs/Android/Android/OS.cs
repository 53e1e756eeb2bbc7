// Stand-in for Android.OS: Bundle, Build.VERSION and Environment. Plain stand-in: the device runs
// API 30 (Android 11); the public storage folders are under the app's data folder
// (EVVOTIX_DATA_DIR, else "Evvotix" in the temp folder).
using System.IO;

namespace Android.OS
{
    /// <summary>Saved instance state; the host always starts fresh (null bundle).</summary>
    public class Bundle : Java.Lang.Object
    {
    }

    public enum BuildVersionCodes
    {
        Lollipop = 21,
        M = 23,
        R = 30
    }

    public static class Build
    {
        public static class VERSION
        {
            public static BuildVersionCodes SdkInt => BuildVersionCodes.R;

            public static string Release => "11";
        }
    }

    public static class Environment
    {
        public const string DirectoryDownloads = "Download";

        public static Java.IO.File GetExternalStoragePublicDirectory(string type)
        {
            string root = System.Environment.GetEnvironmentVariable("EVVOTIX_DATA_DIR");
            if (string.IsNullOrEmpty(root))
            {
                root = Path.Combine(Path.GetTempPath(), "Evvotix");
            }
            string path = Path.Combine(root, "storage", type);
            Directory.CreateDirectory(path);
            return new Java.IO.File(path);
        }
    }
}
