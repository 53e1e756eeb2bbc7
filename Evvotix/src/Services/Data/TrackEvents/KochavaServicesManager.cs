using Evvotix.Services.Interfaces.TrackEvents;

namespace Evvotix.Services.Data.TrackEvents
{
    /// <summary>
    /// The Kochava event logger, handed in by the platform project at start.
    /// </summary>
    public static class KochavaServicesManager
    {
        public static IKochavaService Current { get; set; }
    }
}
