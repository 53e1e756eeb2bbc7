using System;
using System.IO;
using System.Threading.Tasks;
using System.Timers;
using Acr.UserDialogs;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Gms.Common;
using Android.Gms.Security;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Core.App;
using AndroidX.Core.Content;
using FFImageLoading.Forms.Platform;
using Firebase;
using Java.Interop;
using Java.Security;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Microsoft.Identity.Client;
using Plugin.CurrentActivity;
using Plugin.DeviceOrientation;
using Plugin.FacebookClient;
using Plugin.FirebasePushNotification;
using Plugin.GoogleClient;
using Prism;
using Evvotix.Constant;
using Evvotix.Droid.Events;
using Evvotix.Services.Data.Authentication;
using Evvotix.Services.Interfaces.Events;
using Xamarin.CommunityToolkit.Helpers;
using Xamarin.Essentials;
using Xamarin.Facebook;
using Xamarin.Facebook.Login;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Exception = System.Exception;

namespace Evvotix.Droid
{
    /// <summary>
    /// Listing these ConfigChanges keeps the activity from being recreated on size, orientation,
    /// theme or font-scale changes; they arrive in OnConfigurationChanged instead.
    /// </summary>
    [Activity(Label = "Evvotix",
        MainLauncher = false,
        Icon = "@drawable/APPIcon",
        Theme = "@style/MyTheme",
        ScreenOrientation = ScreenOrientation.Portrait,
        ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.UiMode | ConfigChanges.ScreenLayout | ConfigChanges.SmallestScreenSize | ConfigChanges.FontScale)]
    [IntentFilter(new[] { Intent.ActionView },
        DataScheme = "https",
        DataHost = "evvotix.example",
        DataPathPrefix = "/appsubscription",
        AutoVerify = true,
        Categories = new[] { Intent.CategoryDefault })]
    [IntentFilter(new[] { Intent.ActionView },
      DataScheme = "http",
      DataHost = "evvotix.example",
      AutoVerify = true,
      DataPathPrefix = "/appsubscription",
      Categories = new[] { Intent.CategoryDefault })]
    public class MainActivity : FormsAppCompatActivity
    {
        internal static readonly string CHANNEL_ID = "my_notification_channel";
        internal static readonly int NOTIFICATION_ID = 100;
        public static Xamarin.Facebook.ICallbackManager CallbackManager;
        private long lastPress;
        protected override void OnCreate(Bundle bundle)
        {

#if DEBUG
            Android.Webkit.WebView.SetWebContentsDebuggingEnabled(true);
#endif
            // This forces light mode whatever the system theme.
            AppCompatDelegate.DefaultNightMode = AppCompatDelegate.ModeNightNo;
            // This forces right-to-left layout whatever the device locale.
            Window.DecorView.LayoutDirection = Android.Views.LayoutDirection.Rtl;
            // FLAG_SECURE blocks screenshots and hides content from non-secure displays and the
            // recents preview.
            Window.SetFlags(WindowManagerFlags.Secure, WindowManagerFlags.Secure);
            Forms.Init(this, bundle);
            Xamarin.Essentials.Platform.Init(this, bundle); // add this line to your code, it may also be called: bundle
            base.OnCreate(bundle);
            FacebookClientManager.Initialize(this);

            CustomGoogleClientManager.Initialize(this, null, null, null, 9637);
            GoogleClientManager.Initialize(this, null, null, null, 9637);
            CrossCurrentActivity.Current.Init(this, bundle);
            FacebookServiceManager.Current = new FacebookService(this);
            LoginManager.Instance.SetLoginBehavior(LoginBehavior.NativeWithFallback);

            // Below API 21, the Play services provider installer updates the security provider
            // before any network use.
            if ((int)Android.OS.Build.VERSION.SdkInt < 21)
                ProviderInstaller.InstallIfNeeded(ApplicationContext);
            Rg.Plugins.Popup.Popup.Init(this);
            CachedImageRenderer.Init(true);
            UserDialogs.Init(this);


            // This handles a notification tap that launched the activity. Taps while it is already
            // running come through OnNewIntent.
            FirebasePushNotificationManager.ProcessIntent(this, Intent, true);
            CallbackManager = Xamarin.Facebook.CallbackManagerFactory.Create();
            Firebase.FirebaseApp.InitializeApp(this);
            LoadApplication(new App(new AndroidInitializer()));
            // MSAL interactive sign-in needs a parent activity, and its result comes back through
            // AuthenticationContinuationHelper in OnActivityResult.
            MicrosoftAuthService.ParentWindow = this;

            var config = new Kochava.Tracker.Configuration();

            config.AndroidAppGuid = "YOUR_KOCHAVA_APP_GUID";
            config.LogLevel = Kochava.Tracker.LogLevel.Trace;

            Kochava.Tracker.Client.Configure(config);
            AppCenter.Start("YOUR_APPCENTER_APP_SECRET", typeof(Analytics), typeof(Crashes));

            //Check
            Constants.IsGooglePlayServicesAvailable = IsGooglePlayServicesAvailable(this);

            Plugin.CurrentActivity.CrossCurrentActivity.Current.Init(this, bundle);
        }

        public override void OnBackPressed()
        {
            // Pages above the root go through the base handler so Forms navigation can pop them.
            if (Xamarin.Forms.Application.Current.MainPage.Navigation.NavigationStack.Count == 1)
            {
                // Ticks are 100 ns each, 10,000 per millisecond, so this gives milliseconds since
                // 0001-01-01 UTC.
                long currentTime = DateTime.UtcNow.Ticks / TimeSpan.TicksPerMillisecond;


                // The first back press on the root page only shows the hint, and a second press
                // within 5000 ms exits. lastPress starts at 0, so the first press always takes
                // this branch.
                if (currentTime - lastPress > 5000)
                {
                    Toast.MakeText(this, "أضغط على رجوع مره آخرى للخروج", ToastLength.Long).Show();
                    lastPress = currentTime;
                }
                else
                {
                    base.OnBackPressed();
                }
            }
            else
                base.OnBackPressed();
        }

        public void InitCrashes()
        {
            AndroidEnvironment.UnhandledExceptionRaiser += OnAndroidEnvironmentUnhandledExceptionRaiser;
            AppDomain.CurrentDomain.UnhandledException += OnCurrentDomainUnhandledException;
            TaskScheduler.UnobservedTaskException += OnTaskSchedulerUnobservedTaskException;
        }

        private void GetOaid()
        {
            (new GetIdentifierThread()).Run();
        }

        void OnAndroidEnvironmentUnhandledExceptionRaiser(object sender, RaiseThrowableEventArgs e)
        {
            // The handler unsubscribes itself so it runs at most once. Handled = true keeps the
            // exception from being rethrown into Java.
            AndroidEnvironment.UnhandledExceptionRaiser -= OnAndroidEnvironmentUnhandledExceptionRaiser;

            e.Handled = true;
        }

        void OnCurrentDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // The handler unsubscribes after its first call. ExceptionObject may be a
            // non-Exception object, which gives null here.
            AppDomain.CurrentDomain.UnhandledException -= OnCurrentDomainUnhandledException;

            var ex = e.ExceptionObject as Exception;

            if (ex == null)
                return;
        }

        void OnTaskSchedulerUnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
        {
        }

        bool HandleUncaughtException(Java.Lang.Throwable ex)
        {
            return true;
        }
        public override void OnConfigurationChanged(Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
            // Rotation does not recreate the activity, so the orientation plugin learns of it only
            // through this call.
            DeviceOrientationImplementation.NotifyOrientationChange(newConfig.Orientation);
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            // Xamarin.Essentials must get every permission result, or its awaited permission
            // requests never complete.
            Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        // Every activity result goes to all sign-in handlers, because they share this one
        // override.
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent intent)
        {
            base.OnActivityResult(requestCode, resultCode, intent);
            FacebookClientManager.OnActivityResult(requestCode, resultCode, intent);
            // The Facebook callback manager takes the integer result code, so the Result enum is
            // passed as its int value.
            CallbackManager.OnActivityResult(requestCode, Convert.ToInt32(resultCode), intent);
            CustomGoogleClientManager.OnAuthCompleted(requestCode, resultCode, intent);
            GoogleClientManager.OnAuthCompleted(requestCode, resultCode, intent);
            AuthenticationContinuationHelper.SetAuthenticationContinuationEventArgs(requestCode, resultCode, intent);
        }
        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
            // This handles notification taps that arrive while the activity already exists.
            FirebasePushNotificationManager.ProcessIntent(this, intent);
        }
        public static void PrintHashKey(Context pContext)
        {
            try
            {
                var signatures = Android.App.Application.Context.PackageManager.GetPackageInfo(Android.App.Application.Context.PackageName, PackageInfoFlags.Signatures);
                foreach (var signature in signatures.Signatures)
                {
                    // "SHA" gives a 20-byte SHA-1 digest. As colon-separated hex that is 40 digits
                    // plus 19 colons, 59 characters.
                    MessageDigest md = MessageDigest.GetInstance("SHA");
                    md.Update(signature.ToByteArray());
                    string keyhash = BitConverter.ToString(md.Digest()).Replace("-", ":");
                }

            }
            catch (NoSuchAlgorithmException e)
            {

            }
            catch (Exception e)
            {
            }
        }

        // The wrapper's message names the source handler, and the original becomes the inner
        // exception.
        static void TaskSchedulerOnUnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs unobservedTaskExceptionEventArgs) =>
        LogUnhandledException(new Exception(nameof(TaskSchedulerOnUnobservedTaskException), unobservedTaskExceptionEventArgs.Exception));

        // ExceptionObject that is not an Exception becomes a null inner exception.
        static void CurrentDomainOnUnhandledException(object sender, UnhandledExceptionEventArgs unhandledExceptionEventArgs) =>
            LogUnhandledException(new Exception(nameof(CurrentDomainOnUnhandledException), unhandledExceptionEventArgs.ExceptionObject as Exception));

        internal static void LogUnhandledException(Exception exception)
        {
            // Any I/O failure is swallowed so that logging never throws from inside a crash
            // handler.
            try
            {
                var source = System.IO.Path.Combine("/storage/emulated/0/Download/", "Fatal.txt");

                // This appends by rereading the whole file and writing it back. A missing file
                // starts empty.
                var oldFatal = File.Exists(source) ? File.ReadAllText(source) : string.Empty;
                var toWrite = $"{oldFatal}\r\n \r\nTime: {DateTime.Now}\r\nError: Unhandled Exception\r\n{exception.ToString()}";
                File.WriteAllText(source, toWrite);
                Android.Util.Log.Error("Crash Report", toWrite);
            }
            catch (Exception)
            {
            }
        }

        void DisplayCrashReport()
        {

            var externalPath = Android.OS.Environment
                                .GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads)
                                .AbsolutePath;

            externalPath = System.IO.Path.Combine(externalPath, "Fatal.txt");
            // A report file is created only when none exists, and an existing one is left
            // unchanged.
            if (!File.Exists(externalPath))
            {
                var newFile = new FileStream(externalPath, FileMode.OpenOrCreate, FileAccess.Write);
                newFile.Dispose();
                var toWrite = $"Time: {DateTime.Now}\r\nError: Unhandled Exception\r\n{"Start Excption , Test For Development"}";
                File.WriteAllText(externalPath, toWrite);
            }

        }

        public bool CheckAppPermissions()
        {
            // Runtime permissions exist only from API 23. Below that they are granted at install,
            // so the method returns true.
            if ((int)Android.OS.Build.VERSION.SdkInt < 23)
            {
                return true;
            }
            else
            {
                if (ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.WriteExternalStorage) != Android.Content.PM.Permission.Granted
               && ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.ReadExternalStorage) != Android.Content.PM.Permission.Granted)
                {
                    // Request permission from the user
                    string[] permissions = { Android.Manifest.Permission.ReadExternalStorage, Android.Manifest.Permission.WriteExternalStorage };
                    // A false return means a request is pending. The answer arrives in
                    // OnRequestPermissionsResult with request code 0.
                    ActivityCompat.RequestPermissions(this, permissions, 0);
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        private void CheckAppPermissionss()
        {
            if ((int)Android.OS.Build.VERSION.SdkInt < 23)
            {
                return;
            }
            else
            {
                if (PackageManager.CheckPermission(Android.Manifest.Permission.ReadExternalStorage, PackageName) != Android.Content.PM.Permission.Granted
                       && PackageManager.CheckPermission(Android.Manifest.Permission.WriteExternalStorage, PackageName) != Android.Content.PM.Permission.Granted)
                {
                    // Request permission from the user
                    string[] permissions = { Android.Manifest.Permission.ReadExternalStorage, Android.Manifest.Permission.WriteExternalStorage };
                    // Request code 1 tells this request apart from the one with code 0 in
                    // CheckAppPermissions.
                    RequestPermissions(permissions, 1);
                }
            }
        }

        private bool IsGooglePlayServicesAvailable(Context context)
        {
            // Any result other than Success counts as unavailable, including missing, outdated or
            // disabled Play services.
            int resultCode = GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(context);
            return resultCode == ConnectionResult.Success;
        }
    }
}
