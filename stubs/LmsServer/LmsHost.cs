// Replacement server for the app's ASMX web service: the entry point used by Program (standalone),
// by the console host and by tests. Real work: an in-memory server answering /LMS.asmx/{op}.
using System;
using System.IO;
using System.Text.Json;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.StaticFiles;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace LmsServer
{
    public static class LmsHost
    {
        public const string DefaultUrl = "http://127.0.0.1:5080";

        /// <summary>
        /// True silences the per-request log lines (a console host shares the terminal).
        /// Starts as the environment variable LMS_QUIET=1 says.
        /// </summary>
        public static bool Quiet { get; set; } = Environment.GetEnvironmentVariable("LMS_QUIET") == "1";

        /// <summary>
        /// The store of the server started last. Use StoreOf(app) when several run at once.
        /// </summary>
        public static LmsStore Store { get; private set; }

        /// <summary>
        /// Builds and starts the server on the given URL (port 0 picks a free port; read app.Urls
        /// afterwards). The caller stops it with StopAsync. A null store loads the seed file.
        /// </summary>
        public static WebApplication Start(string url = DefaultUrl, LmsStore store = null)
        {
            store ??= LmsStore.LoadSeed();

            var builder = WebApplication.CreateBuilder(new WebApplicationOptions
            {
                ContentRootPath = AppContext.BaseDirectory
            });
            builder.WebHost.UseUrls(url);
            builder.Logging.ClearProviders();
            if (!Quiet)
            {
                builder.Logging.AddSimpleConsole();
                builder.Logging.SetMinimumLevel(LogLevel.Warning);
            }
            builder.Services.AddSingleton(store);

            var app = builder.Build();
            var dispatcher = new Dispatcher(store);
            app.MapMethods("/LMS.asmx/{op}", new[] { "GET", "POST" }, (HttpContext context, string op) => dispatcher.Handle(context, op));
            app.MapGet("/media/{**file}", (string file) => ServeMedia(file));

            app.StartAsync().GetAwaiter().GetResult();
            Store = store;
            Log("LMS server listening on " + string.Join(", ", app.Urls));
            return app;
        }

        public static LmsStore StoreOf(WebApplication app)
        {
            return app.Services.GetRequiredService<LmsStore>();
        }

        /// <summary>
        /// The URL to listen on: --urls in the arguments, else ASPNETCORE_URLS, else the app's
        /// apiUrlBase (app-settings.json beside the assembly), else the default.
        /// </summary>
        public static string UrlFromArgs(string[] args)
        {
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--urls" && i + 1 < args.Length)
                {
                    return args[i + 1];
                }
                if (args[i].StartsWith("--urls=", StringComparison.Ordinal))
                {
                    return args[i].Substring("--urls=".Length);
                }
            }

            string fromEnvironment = Environment.GetEnvironmentVariable("ASPNETCORE_URLS");
            if (!string.IsNullOrEmpty(fromEnvironment))
            {
                return fromEnvironment;
            }

            string settingsPath = Path.Combine(AppContext.BaseDirectory, "app-settings.json");
            if (File.Exists(settingsPath))
            {
                using var document = JsonDocument.Parse(File.ReadAllText(settingsPath));
                if (document.RootElement.TryGetProperty("apiUrlBase", out var apiUrlBase)
                    && Uri.TryCreate(apiUrlBase.GetString(), UriKind.Absolute, out var uri))
                {
                    return uri.GetLeftPart(UriPartial.Authority);
                }
            }
            return DefaultUrl;
        }

        public static void Log(string line)
        {
            if (!Quiet)
            {
                Console.WriteLine("[lms] " + line);
            }
        }

        /// <summary>
        /// Small files from the media folder beside the assembly, by their path inside it.
        /// </summary>
        private static IResult ServeMedia(string file)
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "media") + Path.DirectorySeparatorChar;
            string path = Path.GetFullPath(Path.Combine(folder, file));
            if (!path.StartsWith(folder, StringComparison.Ordinal) || !File.Exists(path))
            {
                Log("media not found: " + file);
                return Results.NotFound();
            }
            if (!new FileExtensionContentTypeProvider().TryGetContentType(path, out string contentType))
            {
                contentType = "application/octet-stream";
            }
            return Results.File(path, contentType);
        }
    }
}
