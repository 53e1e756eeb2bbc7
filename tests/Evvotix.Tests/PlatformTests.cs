/*
 * Drives an AppSession through host commands (push, token and link) and checks the page, screen,
 * toolbar badges or server store they leave. Each test opens its own session, signed in as the
 * demo student or as a guest, and disposes it at the end. The running-link test instead shares one
 * temporary data directory across three sessions, so a link stored by one session is read by the
 * next splash. Badge reads counts from the last rendered screen's toolbar.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Evvotix.Tests
{
    /// <summary>
    /// Push notifications, the push token and app links, as the host delivers them.
    /// Logging in is the account tests' job: these start as a remembered user, whose splash runs the
    /// same handlers as a log in.
    /// </summary>
    public class PlatformTests
    {
        private const string StudentEmail = "student@demo.example";
        /// <summary>
        /// Has the host and path the app accepts plus a non-empty query key; the theory at the end
        /// changes each of these in turn and expects the landing page.
        /// </summary>
        private const string SubscriptionLink = "https://evvotix.example/appsubscription?abc=1";

        [Fact]
        public void APushRaisesTheBadgeOfItsKindAndOneWithoutABodyChangesNothing()
        {
            using var app = AppSession.SignedIn(StudentEmail);
            Assert.Contains("StudentHomeTabPage", app.Page);
            // Baselines are read before any push, so the test holds whatever counts the signed-in
            // user already had and compares against these plus one.
            int notifications = Badge(app, "الإشعارات"), invitations = Badge(app, "الدعوات");

            app.Do("push body=\"درس جديد\" key1=Notification");
            Assert.Equal(notifications + 1, Badge(app, "الإشعارات"));
            Assert.Equal(invitations, Badge(app, "الدعوات"));

            app.Do("push body=\"دعوة\" key1=Invitation");
            Assert.Equal(invitations + 1, Badge(app, "الدعوات"));

            // Neither a push with no body nor one whose key1 names another kind may move a badge,
            // so both counts stay at their baseline plus one.
            app.Do("push key1=Notification");
            app.Do("push body=\"أهلا\" key1=Other");
            Assert.Equal(notifications + 1, Badge(app, "الإشعارات"));
            Assert.Equal(invitations + 1, Badge(app, "الدعوات"));
        }

        /// <summary>The number a toolbar badge shows; none shown is 0.</summary>
        private static int Badge(AppSession app, string name)
        {
            // First throws if no toolbar item starts with the name, so a missing badge fails the
            // test instead of reading as 0.
            var item = app.Host.LastScreen.Elements.First(e => e.Kind == "toolbar" && e.Text.StartsWith(name));
            // The text is the name followed by the count: the name then " 3" leaves "3" and gives
            // 3, while the name alone leaves "" and gives 0.
            var count = item.Text.Substring(name.Length).Trim();
            return count.Length == 0 ? 0 : int.Parse(count);
        }

        [Fact]
        public void ATokenRefreshSendsTheNewTokenToTheServerForTheUser()
        {
            using var app = AppSession.SignedIn(StudentEmail);

            app.Do("token device-token-1");

            // Reads the server's store directly, so the assertion checks what reached the server
            // rather than what the app kept.
            var user = LmsServer.LmsHost.Store.Users.First(u => u.Email == StudentEmail);
            Assert.Equal("device-token-1", user.Token);
        }

        [Fact]
        public void AGuestsTokenRefreshChangesNoUserOnTheServer()
        {
            using var app = new AppSession();

            app.Do("token guest-token");

            Assert.DoesNotContain(LmsServer.LmsHost.Store.Users, u => u.Token == "guest-token");
            // No user holds the guest's token and the host logged no error, so a refresh with
            // nobody signed in is dropped without failing.
            Assert.Empty(app.Host.Errors);
        }

        [Fact]
        public void ASubscriptionLinkAtStartTakesAGuestToTheGuide()
        {
            using var app = new AppSession("--link", SubscriptionLink);

            Assert.Contains("SubscriptionGuidePage", app.Page);
            Assert.Contains("دليل الاشتراك", app.Screen);
        }

        [Fact]
        public void ASubscriptionLinkWhileRunningLeadsTheNextSplashToTheGuide()
        {
            // A fresh directory per run keeps other tests' stored links out of these sessions.
            string dataDir = Path.Combine(Path.GetTempPath(), "evvotix-test-" + Guid.NewGuid().ToString("N"));
            using (var first = new AppSession("--data", dataDir))
            {
                first.Do("link " + SubscriptionLink);
                // The link arrives while running and does not navigate; the first session stays on
                // the landing page and only stores it.
                Assert.Contains("LandingPage", first.Page);
            }

            try
            {
                using (var next = new AppSession("--data", dataDir))
                {
                    Assert.Contains("SubscriptionGuidePage", next.Page);
                }
                // The link leads to its page once.
                using var later = new AppSession("--data", dataDir);
                Assert.Contains("LandingPage", later.Page);
            }
            finally
            {
                // The recursive delete runs after every session in the try has been disposed,
                // removing whatever they wrote.
                Directory.Delete(dataDir, true);
            }
        }

        [Fact]
        public void ASubscriptionLinkTakesTheStudentsSplashToTheSubscriptionForm()
        {
            // Signed in with the link at start, the student's splash goes to the form instead of
            // the home tabs.
            using var app = AppSession.SignedIn(StudentEmail, "--link", SubscriptionLink);

            Assert.Contains("SubscribtionFormPage", app.Page);
        }

        [Theory]
        [InlineData("https://other.example/appsubscription?abc=1")]
        [InlineData("https://evvotix.example/other?abc=1")]
        [InlineData("https://evvotix.example/appsubscription?=1")]
        public void OtherLinksAreIgnored(string link)
        {
            // Each link differs from SubscriptionLink only in host, path or query key (an empty
            // key before '=').
            using var app = new AppSession("--link", link);

            Assert.Contains("LandingPage", app.Page);
        }
    }
}
