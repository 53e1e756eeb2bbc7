// Stand-in for Android.App: Activity, Application, the activity result codes and the [Activity] and
// [IntentFilter] attributes. Real work for the host: the lifecycle calls that Android makes on an
// activity are public Perform* methods here, and Finish is reported through Finished.
using System;
using System.Linq;
using System.Threading;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Views;

namespace Android.App
{
    public enum Result
    {
        Canceled = 0,
        Ok = -1,
        FirstUser = 1
    }

    /// <summary>Manifest entry of an activity; read by no one here.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }

        public bool MainLauncher { get; set; }

        public string Icon { get; set; }

        public string Theme { get; set; }

        public ScreenOrientation ScreenOrientation { get; set; }

        public ConfigChanges ConfigurationChanges { get; set; }
    }

    /// <summary>Manifest intent filter of an activity; read by no one here.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions)
        {
            Actions = actions;
        }

        public string[] Actions { get; }

        public string[] Categories { get; set; }

        public string DataScheme { get; set; }

        public string DataHost { get; set; }

        public string DataPathPrefix { get; set; }

        public bool AutoVerify { get; set; }
    }

    /// <summary>The application context; one per process.</summary>
    public class Application : Context
    {
        private static readonly Application Instance = new Application();

        /// <summary>The application's context.</summary>
        public static Context Context => Instance;
    }

    /// <summary>
    /// An activity. The On* methods are what an app overrides; the Perform* methods are what the
    /// host calls in Android's place, in Android's order: Create, Start, Resume ... Pause, Stop, Destroy.
    /// </summary>
    public class Activity : Context
    {
        public Activity()
        {
            Intent = new Intent(Intent.ActionMain);
        }

        /// <summary>The intent that started the activity.</summary>
        public Intent Intent { get; set; }

        public Window Window { get; } = new Window();

        public bool IsFinishing { get; private set; }

        /// <summary>Raised once when the activity finishes (Finish, or back at the root).</summary>
        public event EventHandler Finished;

        public virtual void Finish()
        {
            if (IsFinishing)
            {
                return;
            }
            IsFinishing = true;
            Finished?.Invoke(this, EventArgs.Empty);
        }

        public virtual void OnBackPressed()
        {
            Finish();
        }

        public virtual void OnConfigurationChanged(Configuration newConfig)
        {
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [Android.Runtime.GeneratedEnum] Permission[] grantResults)
        {
        }

        /// <summary>Every permission is granted; the answer comes later on the main thread, as on a device.</summary>
        public void RequestPermissions(string[] permissions, int requestCode)
        {
            var granted = permissions.Select(p => Permission.Granted).ToArray();
            Post(() => OnRequestPermissionsResult(requestCode, permissions, granted));
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnStop()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        protected virtual void OnNewIntent(Intent intent)
        {
        }

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        public void PerformCreate(Bundle savedInstanceState) => OnCreate(savedInstanceState);

        public void PerformStart() => OnStart();

        public void PerformResume() => OnResume();

        public void PerformPause() => OnPause();

        public void PerformStop() => OnStop();

        public void PerformDestroy() => OnDestroy();

        public void PerformNewIntent(Intent intent) => OnNewIntent(intent);

        public void PerformActivityResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);

        private static void Post(Action action)
        {
            var context = SynchronizationContext.Current;
            if (context == null)
            {
                action();
            }
            else
            {
                context.Post(_ => action(), null);
            }
        }
    }
}
