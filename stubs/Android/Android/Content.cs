// Stand-in for Android.Content: Context and Intent. Plain stand-in: a context answers with this
// app's package and a package manager that grants everything.
using Android.Content.PM;

namespace Android.Content
{
    public class Context : Java.Lang.Object
    {
        private static readonly PackageManager Packages = new PackageManager();

        public const string DefaultPackageName = "com.evvotix.droid";

        public Context ApplicationContext => Android.App.Application.Context;

        public PackageManager PackageManager => Packages;

        public string PackageName => DefaultPackageName;
    }

    /// <summary>An intent: its action and data URI (an app link is ActionView with the link as data).</summary>
    public class Intent : Java.Lang.Object
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionView = "android.intent.action.VIEW";
        public const string CategoryDefault = "android.intent.category.DEFAULT";

        public Intent()
        {
        }

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        public string Action { get; set; }

        public Android.Net.Uri Data { get; set; }

        public string DataString => Data?.ToString();
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        private readonly string text;

        private Uri(string text)
        {
            this.text = text;
        }

        public static Uri Parse(string uriString)
        {
            return new Uri(uriString);
        }

        public override string ToString()
        {
            return text;
        }
    }
}
