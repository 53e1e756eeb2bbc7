/*
 * Gives the Android build its analytics and base-address services: the Kochava and AppsFlyer
 * managers and Firebase analytics each receive a TrackEventsLogger, and IBaseUrl resolves to one
 * shared BaseUrl.
 */
using Prism;
using Prism.Ioc;
using Evvotix.Services.Data;
using Evvotix.Services.Data.TrackEvents;
using Evvotix.Services.Interfaces;
using Xamarin.Forms;

namespace Evvotix.Droid
{
    /// <summary>
    /// Registers the Android side's services before the app registers its own.
    /// </summary>
    public class AndroidInitializer : IPlatformInitializer
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
            // Three separate logger objects are created here, one for each holder.
            KochavaServicesManager.Current = new TrackEventsLogger();
            AppsFlyersServiceManager.Current = new TrackEventsLogger();
            DependencyService.RegisterSingleton<IFirebaseAnalyticsService>(new TrackEventsLogger());
            containerRegistry.RegisterSingleton<IBaseUrl, BaseUrl>();
        }
    }
}
