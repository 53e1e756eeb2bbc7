// Stand-in for the Kochava tracker (Kochava.Tracker). Plain stand-in: the configuration is kept;
// nothing is tracked or sent.
namespace Kochava.Tracker
{
    public enum LogLevel
    {
        None,
        Error,
        Warn,
        Info,
        Debug,
        Trace
    }

    public class Configuration
    {
        public string AndroidAppGuid { get; set; }

        public LogLevel LogLevel { get; set; } = LogLevel.Info;
    }

    public static class Client
    {
        /// <summary>The configuration given to Configure, null before.</summary>
        public static Configuration Configuration { get; private set; }

        public static void Configure(Configuration configuration)
        {
            Configuration = configuration;
        }
    }
}
