using Evvotix.Services.Interfaces.Events;

namespace Evvotix.Droid.Events
{
    /// <summary>
    /// The Facebook event logger the activity creates at start.
    /// </summary>
    public static class FacebookServiceManager
    {
        public static IFacebookService Current { get; set; }
    }
}
