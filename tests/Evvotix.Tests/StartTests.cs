/*
 * Start-up paths of the app as a user meets them. Each test opens a fresh AppSession, acts through
 * host commands or taps found by text, and checks Page (the first line of the last screen) and the
 * screen text. Guests reach the landing page, an offline start waits on the no-network page, and
 * remembered users go to their role's home.
 */
using Xunit;

namespace Evvotix.Tests
{
    public class StartTests
    {
        [Fact]
        public void SplashLeadsAGuestToTheLandingSectionsOfTheServer()
        {
            using var app = new AppSession();

            // Contains rather than Equal, since the first line can carry more than the page name,
            // such as the theme checked in the last test.
            Assert.Contains("LandingPage", app.Page);
            Assert.Contains("thumb-video.svg", app.Screen);
            Assert.Contains("thumb-page.svg", app.Screen);
        }

        [Fact]
        public void WithoutNetworkTheRetryWaitsForTheNetworkThenGoesOnToTheLanding()
        {
            // --offline starts the host with no network, so the splash stops on NoInternetPage.
            using var app = new AppSession("--offline");
            Assert.Contains("NoInternetPage", app.Page);

            app.Tap("إعادة المحاولة");
            // While still offline, retry only shows a toast and stays on the page.
            Assert.Contains("toast: لا يوجد اتصال بالإنترنت", app.Screen);
            Assert.Contains("NoInternetPage", app.Page);

            // Restores the host's network; the same retry then goes on.
            app.Do("network on");
            app.Tap("إعادة المحاولة");
            Assert.Contains("LandingPage", app.Page);
        }

        [Fact]
        public void LandingItemsOpenTheVideoOrTheStaticPageByTheirTypeAndBackReturns()
        {
            using var app = new AppSession();

            app.Tap("thumb-video.svg");
            Assert.Contains("VideoContentPage", app.Page);
            // The video page embeds an iframe on the local replacement server's media path.
            Assert.Contains("<iframe src=\"http://127.0.0.1:5080/media/", app.Screen);
            app.Do("back");
            Assert.Contains("LandingPage", app.Page);

            app.Tap("thumb-page.svg");
            Assert.Contains("StaticContentPage", app.Page);
            app.Do("back");
            Assert.Contains("LandingPage", app.Page);
        }

        [Fact]
        public void TheCompetitionOpensItsPageWhoseToolbarLeadsBack()
        {
            using var app = new AppSession();

            app.Tap("مسابقة");
            Assert.Contains("CompitationContentPage", app.Page);
            Assert.Contains("competition.html", app.Screen);

            // The page keeps the back key; its toolbar's back leaves.
            app.Do("back");
            Assert.Contains("CompitationContentPage", app.Page);
            // Element 1 on this screen is the toolbar's back, as the return to LandingPage shows.
            app.Do("tap 1");
            Assert.Contains("LandingPage", app.Page);
        }

        [Fact]
        public void OnTheRootPageTheFirstBackWarnsAndASecondLeavesTheApp()
        {
            using var app = new AppSession();

            app.Do("back");
            Assert.Contains("أضغط على رجوع مره آخرى للخروج", app.Screen);
            Assert.False(app.Host.HasExited);

            app.Do("back");
            Assert.True(app.Host.HasExited);
        }

        [Theory]
        [InlineData("student@demo.example", "StudentHomeTabPage", "theme StudentTheme")]
        [InlineData("parent@demo.example", "ParentHomeTabPage", "theme ParentTheme")]
        [InlineData("teacher@demo.example", "TeacherHomeTabPage", "theme TeacherTheme")]
        public void TheSplashTakesARememberedUserToTheHomeOfTheRole(string email, string home, string theme)
        {
            // SignedIn writes the seed user's saved settings into a fresh data folder, so the
            // splash skips the landing.
            using var app = AppSession.SignedIn(email);

            Assert.Contains(home, app.Page);
            Assert.Contains(theme, app.Page);
        }
    }
}
