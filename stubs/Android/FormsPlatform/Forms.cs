// Stand-in for Xamarin.Forms.Forms, the Android platform's start-up (Xamarin.Forms.Platform.Android).
// Real work: installs what Forms needs to run without a device: the platform services (main thread =
// the thread that calls Init, through its SynchronizationContext), the device info, the system
// styles, and the alert and action-sheet handling (PlatformAlerts).
using System;
using System.Threading;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static bool IsInitialized { get; private set; }

        /// <summary>
        /// Call on the main thread, whose SynchronizationContext runs posted work in order (the host's
        /// main loop); without one, posted work runs on the thread pool.
        /// </summary>
        public static void Init(Context activity, Bundle bundle)
        {
            var mainContext = SynchronizationContext.Current ?? new SynchronizationContext();
            Device.PlatformServices = new AndroidPlatformServices(activity, mainContext, Thread.CurrentThread.ManagedThreadId);
            Device.Info = new AndroidDeviceInfo();
            Device.SetIdiom(TargetIdiom.Phone);
            Device.SetFlags(Array.Empty<string>());
            DependencyService.Register<ISystemResourcesProvider, AndroidSystemResourcesProvider>();
            Ticker.SetDefault(null);
            PlatformAlerts.Subscribe();
            IsInitialized = true;
        }
    }
}
