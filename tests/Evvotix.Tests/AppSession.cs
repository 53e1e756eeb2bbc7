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

        public AppSession(params string[] args)
        {
            Screen = Host.Start(HostOptions.Parse(args));
        }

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

        /// <summary>Taps the first element whose text holds the given text.</summary>
        public string Tap(string text)
        {
            return Do("tap " + Number(text));
        }

        public int Number(string text)
        {
            var element = Host.LastScreen.Elements.FirstOrDefault(e => e.Text != null && e.Text.Contains(text));
            Assert.True(element != null, $"no element with \"{text}\" on:\n{Screen}");
            return element.Number;
        }

        public string Page => Host.LastScreen.Text.Split('\n')[0];

        public void Dispose()
        {
            Host.Dispose();
        }
    }
}
