using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using AndroidHost;
using Xunit;

// The app runs on static Forms, Prism and popup state and one server port: one session at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Evvotix.Tests
{
    /// <summary>
    /// The program as a user has it: started from MainActivity by the text host, driven by the
    /// host's commands, with elements found by their text.
    /// </summary>
    public sealed class AppSession : IDisposable
    {
        public HostSession Host { get; } = new HostSession();
        public string Screen { get; private set; }
        private readonly StringWriter serverLog = new StringWriter();
        private readonly TextWriter consoleOut = Console.Out;

        public AppSession(params string[] args)
        {
            // With --server-log the replacement server's lines are kept for ServerLog.
            if (args.Contains("--server-log"))
            {
                Console.SetOut(serverLog);
            }
            Screen = Host.Start(HostOptions.Parse(args));
        }

        /// <summary>The replacement server's log: each request's method and operation.</summary>
        public string ServerLog => serverLog.ToString();

        /// <summary>
        /// Starts as the app does for a user it remembers from an earlier log in (the seed's user
        /// with this e-mail, kept as SettingsService.InsertOrUpdateUserSetting leaves it): the
        /// splash goes on to that user's home.
        /// </summary>
        public static AppSession SignedIn(string email, params string[] args)
        {
            var user = LmsServer.LmsStore.LoadSeed().Users.First(u => u.Email == email);
            var dataDir = Path.Combine(Path.GetTempPath(), "evvotix-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dataDir);
            var preferences = new Dictionary<string, string>
            {
                ["CurrentUserSetting"] = JsonSerializer.Serialize(user),
                ["UserIdSetting"] = user.UserId,
                ["RoleIdSetting"] = user.UserRole.ToString(),
                ["YearIdSetting"] = user.StudingYear.ToString(),
                ["YearNameSetting"] = user.GradeName,
                ["UserNameSetting"] = user.FullName,
                ["ActiveUserNameTitleSetting"] = user.FullName,
                ["AvatarUrlSetting"] = user.AvatarImage
            };
            if (user.UserRole == 1)
            {
                preferences["ActiveKidIdSetting"] = user.UserId;
            }
            File.WriteAllText(Path.Combine(dataDir, "preferences.json"), JsonSerializer.Serialize(preferences));
            return new AppSession(args.Concat(new[] { "--data", dataDir }).ToArray());
        }

        public string Do(string command)
        {
            return Screen = Host.Execute(command);
        }

        /// <summary>
        /// Taps the element with this text that no popup covers, of this kind if one is given (else
        /// any but a label): one whose text is the text before one whose text holds it, a tap or a
        /// button before other kinds; the n-th of them if several.
        /// </summary>
        public string Tap(string text, string kind = null, int nth = 1)
        {
            var element = Host.LastScreen.Elements
                .Where(e => e.Number > 0 && e.Text != null && e.Text.Contains(text) && (kind == null ? e.Kind != "label" : e.Kind == kind))
                .OrderBy(e => e.Text == text ? 0 : 1).ThenBy(e => e.Kind == "tap" || e.Kind == "button" ? 0 : 1)
                .Skip(nth - 1).FirstOrDefault();
            Assert.True(element != null, $"nothing to tap with \"{text}\" on:\n{Screen}");
            return Do("tap " + element.Number);
        }

        /// <summary>Types into the entry or editor with this placeholder (the first one for ""); "\"\"" empties it.</summary>
        public string Type(string placeholder, string text)
        {
            var field = Host.LastScreen.Elements.FirstOrDefault(e => e.Number > 0 && (e.Kind == "entry" || e.Kind == "editor")
                && (placeholder.Length == 0 || e.Text.Contains("(" + placeholder + ")")));
            Assert.True(field != null, $"no field \"{placeholder}\" on:\n{Screen}");
            return Do("type " + field.Number + " " + text);
        }

        /// <summary>Picks the option in the picker with this title (the first one for "").</summary>
        public string Pick(string title, string option)
        {
            var element = Host.LastScreen.Elements.FirstOrDefault(e => e.Number > 0 && e.Kind == "picker" && e.Text.StartsWith(title));
            Assert.True(element != null, $"no picker \"{title}\" on:\n{Screen}");
            return Do("pick " + element.Number + " " + option);
        }

        public string Page => Host.LastScreen.Text.Split('\n')[0];

        public void Dispose()
        {
            Host.Dispose();
            Console.SetOut(consoleOut);
        }
    }
}
