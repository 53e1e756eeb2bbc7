// The console host: the program a user starts. Real work: starts a HostSession and feeds it the
// commands typed on standard input, printing each resulting screen (UTF-8, Arabic as is).
using System;
using System.Text;

namespace AndroidHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Console.OutputEncoding = new UTF8Encoding(false);
            Console.InputEncoding = new UTF8Encoding(false);

            HostOptions options;
            try
            {
                options = HostOptions.Parse(args);
            }
            catch (ArgumentException ex)
            {
                Console.Error.WriteLine(ex.Message);
                Console.Error.WriteLine(HostOptions.Usage);
                return 2;
            }
            if (options.ShowHelp)
            {
                Console.WriteLine(HostOptions.Usage);
                return 0;
            }

            bool echo = Console.IsInputRedirected;
            using (var session = new HostSession())
            {
                Console.WriteLine(session.Start(options));
                while (!session.HasExited)
                {
                    if (!echo)
                    {
                        Console.Write("> ");
                    }
                    string line = Console.ReadLine();
                    if (line == null)
                    {
                        break;
                    }
                    if (string.IsNullOrWhiteSpace(line))
                    {
                        continue;
                    }
                    if (echo)
                    {
                        Console.WriteLine("> " + line.Trim());
                    }
                    Console.WriteLine(session.Execute(line));
                    Console.WriteLine();
                    if (HostSession.IsQuit(line))
                    {
                        break;
                    }
                }
            }
            return 0;
        }
    }
}
