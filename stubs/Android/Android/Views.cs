// Stand-in for Android.Views (the activity's Window and its decor view), Android.Webkit.WebView's
// debugging switch, Android.Util.Log and Android.Manifest. Plain stand-in: values are kept, nothing
// is drawn or logged.
using System;

namespace Android.Views
{
    public enum LayoutDirection
    {
        Ltr = 0,
        Rtl = 1,
        Inherit = 2,
        Locale = 3
    }

    [Flags]
    public enum WindowManagerFlags
    {
        Secure = 0x2000
    }

    public class View : Java.Lang.Object
    {
        public LayoutDirection LayoutDirection { get; set; }
    }

    public class Window : Java.Lang.Object
    {
        public View DecorView { get; } = new View();

        public WindowManagerFlags Flags { get; private set; }

        public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask)
        {
            Flags = (Flags & ~mask) | (flags & mask);
        }
    }
}

namespace Android.Webkit
{
    public class WebView : Android.Views.View
    {
        /// <summary>
        /// Does nothing here; Android turns remote debugging of WebView contents on or off.
        /// </summary>
        public static void SetWebContentsDebuggingEnabled(bool enabled)
        {
        }
    }
}

namespace Android.Util
{
    public static class Log
    {
        /// <summary>
        /// Logs nothing and returns 0; Android returns the number of bytes written.
        /// </summary>
        public static int Error(string tag, string msg)
        {
            return 0;
        }
    }
}

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE";
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
        }
    }
}
