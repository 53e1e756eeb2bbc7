using Evvotix.Services.Interfaces.TrackEvents;

namespace Evvotix.Services.Data
{
    /// <summary>
    /// The AppsFlyer event logger, handed in by the platform project at start.
    /// </summary>
    public static class AppsFlyersServiceManager
    {
        public static IAppsFlyersService Current { get; set; }
    }
}
