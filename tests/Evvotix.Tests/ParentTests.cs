using System.Linq;
using LmsServer;
using Xunit;

namespace Evvotix.Tests
{
    /// <summary>
    /// The parent's jobs, started as the demo parent (linked in the seed to the demo student):
    /// the children, inviting and registering a child, the child's profile and its pages.
    /// </summary>
    public class ParentTests
    {
        private const string ParentEmail = "parent@demo.example";
        private const string ParentId = "a2000000-0000-4000-8000-000000000002";
        private const string StudentName = "أحمد محمد علي";

        /// <summary>The numbered element of the kind whose text is exactly this.</summary>
        private static int Exact(AppSession app, string kind, string text)
        {
            var element = app.Host.LastScreen.Elements.FirstOrDefault(e => e.Kind == kind && e.Text == text && e.Number > 0);
            Assert.True(element != null, "no " + kind + " \"" + text + "\" on:\n" + app.Screen);
            return element.Number;
        }

        [Fact]
        public void TheParentSeesItsChildAndRemovesItAfterTheConfirmation()
        {
            using var app = AppSession.SignedIn(ParentEmail);
            Assert.Contains("ParentHomePage", app.Page);
            Assert.Contains(StudentName, app.Screen);
            app.Do("tap " + Exact(app, "tap", "حذف"));
            Assert.Contains("هل تريد حذف الطالب ؟", app.Screen);
            app.Do("tap " + Exact(app, "tap", "لا"));
            Assert.Contains(StudentName, app.Screen);
            app.Do("tap " + Exact(app, "tap", "حذف"));
            app.Do("tap " + Exact(app, "tap", "نعم"));
            Assert.DoesNotContain(StudentName, app.Screen);
            Assert.DoesNotContain(LmsHost.Store.ParentKids, p => p.ParentId == ParentId);
        }

        /// <summary>Opens the demo student's profile from the parent home.</summary>
        private static AppSession ChildProfile()
        {
            var app = AppSession.SignedIn(ParentEmail);
            app.Do("tap " + app.Host.LastScreen.Elements.First(e => e.Kind == "tap" && e.Text == "(Frame)").Number);
            Assert.Contains("ChildProfilePage", app.Page);
            return app;
        }

        [Fact]
        public void TheChildProfileShowsTheTermsSubjectsAndSubscriptionAndSwitchesIntoTheChild()
        {
            using var app = ChildProfile();
            Assert.Contains("item: الرياضيات", app.Screen);
            Assert.Contains("item: العلوم", app.Screen);
            Assert.Contains("خالد عبد الله محمود", app.Screen);
            Assert.Contains("اشترك الان", app.Screen);
            app.Tap("ابدا المذاكرة");
            Assert.Contains("StudentHomePageRefac", app.Page);
            Assert.Contains("أحمد محمد علي", app.Screen);
        }

        [Fact]
        public void TheSecondTermShowsOnlyItsSubjectsAndSubscribeOpensTheForm()
        {
            using var app = ChildProfile();
            app.Do("pick " + app.Host.LastScreen.Elements.First(e => e.Kind == "picker").Number + " الفصل الدراسى الثانى");
            Assert.DoesNotContain("item: العلوم", app.Screen);
            app.Tap("اشترك الان");
            Assert.Contains("SubscribtionFormPage", app.Page);
        }
    }
}
