// The console host: its start options. Real work: parses the command line.
using System;
using System.Globalization;

namespace AndroidHost
{
    public sealed class HostOptions
    {
        public const string Usage =
@"usage: dotnet run --project stubs/AndroidHost -- [options]
  --data DIR        keep the app's data (preferences, cache) in DIR (default: a fresh temp folder per run)
  --link URL        start as Android does for an app link (a view intent with URL)
  --offline         start with the phone's network off
  --server-log      let the in-process replacement server print its log
  --no-server       do not start the replacement server
  --settle MS       quiet time that counts as idle (default 250)
  --max-wait MS     longest wait for the app to become idle after a command (default 10000)
Commands are read from standard input, one per line; type help for the list.";

        /// <summary>The app's data folder (EVVOTIX_DATA_DIR); null: a fresh temp folder, deleted at the end.</summary>
        public string DataDir { get; set; }

        /// <summary>An app link to start with; null: a plain start from the launcher.</summary>
        public string Link { get; set; }

        /// <summary>Start with the network off, as a phone with no connection.</summary>
        public bool Offline { get; set; }

        public bool ServerLog { get; set; }

        public bool StartServer { get; set; } = true;

        public TimeSpan Settle { get; set; } = TimeSpan.FromMilliseconds(250);

        public TimeSpan MaxWait { get; set; } = TimeSpan.FromSeconds(10);

        /// <summary>The activity Android starts (assembly-qualified type name).</summary>
        public string ActivityType { get; set; } = "Evvotix.Droid.MainActivity, Evvotix.Droid";

        public bool ShowHelp { get; set; }

        /// <summary>Reads the command line; throws ArgumentException for a wrong one.</summary>
        public static HostOptions Parse(string[] args)
        {
            var options = new HostOptions();
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--data":
                        options.DataDir = Value(args, ref i);
                        break;
                    case "--link":
                        options.Link = Value(args, ref i);
                        break;
                    case "--offline":
                        options.Offline = true;
                        break;
                    case "--server-log":
                        options.ServerLog = true;
                        break;
                    case "--no-server":
                        options.StartServer = false;
                        break;
                    case "--settle":
                        options.Settle = TimeSpan.FromMilliseconds(Milliseconds(Value(args, ref i)));
                        break;
                    case "--max-wait":
                        options.MaxWait = TimeSpan.FromMilliseconds(Milliseconds(Value(args, ref i)));
                        break;
                    case "-h":
                    case "--help":
                        options.ShowHelp = true;
                        break;
                    default:
                        throw new ArgumentException("unknown option: " + args[i]);
                }
            }
            return options;
        }

        private static string Value(string[] args, ref int i)
        {
            if (i + 1 >= args.Length)
            {
                throw new ArgumentException(args[i] + " needs a value");
            }
            return args[++i];
        }

        private static int Milliseconds(string value)
        {
            if (!int.TryParse(value, NumberStyles.None, CultureInfo.InvariantCulture, out int ms))
            {
                throw new ArgumentException("not a number of milliseconds: " + value);
            }
            return ms;
        }
    }
}
