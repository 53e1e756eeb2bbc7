// Replacement server for the app's ASMX web service: standalone start (dotnet run).
// Real work: starts LmsHost and waits for Ctrl+C.
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Hosting;

namespace LmsServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            WebApplication app = LmsHost.Start(LmsHost.UrlFromArgs(args));
            app.WaitForShutdown();
        }
    }
}
