// Stand-in for Xamarin.Forms.Platform.Android.FormsAppCompatActivity, the activity that hosts a
// Forms application. Real work: LoadApplication attaches the application to a FormsPlatform; an app
// link in the starting intent or a new intent goes to the application; the lifecycle sends
// Start/Sleep/Resume to it; the back key goes to an overlay first (OverlayBackPressed: popups and
// dialogs above the pages), then to the top modal page or the main page (which pops its navigation
// stack or its modal page), and when nothing takes it the activity finishes.
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using AndroidX.AppCompat.App;

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : AppCompatActivity
    {
        private Xamarin.Forms.Application application;
        private bool started;
        private bool stopped;

        /// <summary>The platform of the loaded application; null before LoadApplication.</summary>
        public FormsPlatform FormsPlatform { get; private set; }

        /// <summary>
        /// Set by whoever shows views above the Forms pages (popups, dialogs): gets the back key first
        /// and returns true when it took it.
        /// </summary>
        public Func<bool> OverlayBackPressed { get; set; }

        public override void OnBackPressed()
        {
            if (OverlayBackPressed?.Invoke() == true)
            {
                return;
            }
            Page main = Xamarin.Forms.Application.Current?.MainPage;
            Page root = main?.Navigation.ModalStack.LastOrDefault() ?? main;
            if (root != null && root.SendBackButtonPressed())
            {
                return;
            }
            base.OnBackPressed();
        }

        public override void OnConfigurationChanged(Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
        }

        /// <summary>An app link (a view intent with a URI) that arrives later goes to the application.</summary>
        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
            SendAppLink(intent);
        }

        /// <summary>The first start sends Start to the application; a start after a stop sends Resume.</summary>
        protected override void OnStart()
        {
            base.OnStart();
            if (!started)
            {
                started = true;
                application?.SendStart();
            }
            else if (stopped)
            {
                stopped = false;
                application?.SendResume();
            }
        }

        protected override void OnStop()
        {
            base.OnStop();
            if (started && !stopped)
            {
                stopped = true;
                application?.SendSleep();
            }
        }

        protected void LoadApplication(Xamarin.Forms.Application application)
        {
            this.application = application ?? throw new ArgumentNullException(nameof(application));
            Xamarin.Forms.Application.Current = application;
            FormsPlatform = new FormsPlatform(application);
            SendAppLink(Intent);
        }

        /// <summary>Gives an app link (ActionView with a URI) to the application, as the Android platform does.</summary>
        private void SendAppLink(Intent intent)
        {
            string link = intent?.DataString;
            if (intent?.Action != Intent.ActionView || string.IsNullOrWhiteSpace(link) || application == null)
            {
                return;
            }
            if (Uri.TryCreate(link, UriKind.Absolute, out Uri uri))
            {
                application.SendOnAppLinkRequestReceived(uri);
            }
        }
    }
}
