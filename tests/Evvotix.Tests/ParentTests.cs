/*
 * Drives the app through AppSession taps, typing, picks and back steps, checking the current page
 * name and the screen text after each step. The tests also read LmsHost.Store directly and
 * sometimes change it mid-flow, removing a user or a parent link and later restoring it, so that
 * one server reply fails. ChildProfile and Search are shared starting points: one reaches the demo
 * child's profile, and the other fills the invitation search.
 */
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
        /// <summary>
        /// ParentId must be the store id of the account logged in with this email, because two
        /// tests look up or delete link rows by it.
        /// </summary>
        private const string ParentEmail = "parent@demo.example";
        private const string ParentId = "a2000000-0000-4000-8000-000000000002";
        /// <summary>
        /// Tests find the child both on screen and in LmsHost.Store.Users by this exact full name,
        /// so it must match the seeded user.
        /// </summary>
        private const string StudentName = "أحمد محمد علي";

        [Fact]
        public void TheParentSeesItsChildAndRemovesItAfterTheConfirmation()
        {
            using var app = AppSession.SignedIn(ParentEmail);
            Assert.Contains("ParentHomePage", app.Page);
            Assert.Contains(StudentName, app.Screen);
            // Declining the confirmation must leave the child listed. Only the second attempt,
            // confirmed, removes it. The final store check covers every link row of this parent,
            // not just this child's.
            app.Tap("حذف");
            Assert.Contains("هل تريد حذف الطالب ؟", app.Screen);
            app.Tap("لا");
            Assert.Contains(StudentName, app.Screen);
            app.Tap("حذف");
            app.Tap("نعم");
            Assert.DoesNotContain(StudentName, app.Screen);
            Assert.DoesNotContain(LmsHost.Store.ParentKids, p => p.ParentId == ParentId);
        }

        /// <summary>Logs in as the demo parent through the form and opens the demo student's profile.</summary>
        private static AppSession ChildProfile()
        {
            var app = new AppSession();
            // Unlike AppSession.SignedIn, this goes through the login form via AccountTests.LogIn.
            // The caller owns the returned session and disposes it with using.
            AccountTests.LogIn(app, ParentEmail, "Demo1234");
            // Taps the first frame on the parent home, expected to be the child's card. The page
            // check confirms the profile opened.
            app.Tap("(Frame)");
            Assert.Contains("ChildProfilePage", app.Page);
            return app;
        }

        [Fact]
        public void TheChildProfileShowsTheTermsSubjectsAndSubscriptionAndSwitchesIntoTheChild()
        {
            using var app = ChildProfile();
            Assert.Contains(StudentName, app.Screen);
            Assert.Contains("item: الرياضيات", app.Screen);
            Assert.Contains("item: العلوم", app.Screen);
            Assert.Contains("خالد عبد الله محمود", app.Screen);
            Assert.Contains("اشترك الان", app.Screen);
            // The second term's first answer is an error; the popup's retry loads that term again.
            var student = LmsHost.Store.Users.Single(u => u.FullName == StudentName);
            // With the user missing from the store, the request for the second term fails. Adding
            // the user back before the retry lets the second request succeed, so the order of
            // these steps produces the error first and then the recovery.
            LmsHost.Store.Users.Remove(student);
            app.Pick("اختر الفصل الدراسي", "الفصل الدراسى الثانى");
            LmsHost.Store.Users.Add(student);
            app.Tap("اعادة المحاولة");
            // After the retry only one of the first term's two subjects remains, which shows the
            // second term's list replaced the first.
            Assert.Contains("item: الرياضيات", app.Screen);
            Assert.DoesNotContain("item: العلوم", app.Screen);
            app.Tap("ابدا المذاكرة");
            Assert.Contains("StudentHomePageRefac", app.Page);
            Assert.Contains("أحمد محمد علي", app.Screen);
        }

        /// <summary>From the parent home to the invitation form, searching for this address.</summary>
        private static void Search(AppSession app, string emailOrMobile)
        {
            // Navigation from home runs only when the invitation page is not already open. A
            // second Search call in a row therefore reuses the open form and just retypes the
            // field.
            if (!app.Page.Contains("ParentSendInvitationPage"))
            {
                app.Tap("إضافة: ابن - طالب");
                app.Tap("لديه حساب");
            }
            app.Type("البريد الإلكتروني / رقم المحمول", emailOrMobile);
            app.Tap("(search)");
        }

        [Fact]
        public void AWrongAddressShowsTheServersAnswer()
        {
            using var app = AppSession.SignedIn(ParentEmail);
            Search(app, "nobody@demo.example");
            Assert.Contains("لا يوجد طالب بهذا البريد الإلكتروني أو رقم الموبايل", app.Screen);
            Assert.DoesNotContain("إرسال دعوة", app.Screen);
            // Searching the parent's own address gives a not-a-student message, distinct from the
            // unknown-address message above.
            Search(app, "parent@demo.example");
            Assert.Contains("هذا الحساب ليس حساب طالب", app.Screen);
        }

        [Fact]
        public void TheParentInvitesAStudentByMobileWhoAcceptsAndIsListed()
        {
            using var app = AppSession.SignedIn(ParentEmail);
            Search(app, "01000000005");
            Assert.Contains("سارة محمود", app.Screen);
            app.Tap("إرسال دعوة");
            Assert.Contains("سيتم اضافته الي قائمة ابنائك فور موافقته", app.Screen);
            // After the dialog is acknowledged the home shows without the invited student, because
            // the invitation is still pending.
            app.Do("answer حسنا");
            Assert.Contains("ParentHomePage", app.Page);
            Assert.DoesNotContain("سارة محمود", app.Screen);

            // A second invitation while the first is pending: the server's answer.
            Search(app, "student2@demo.example");
            app.Tap("إرسال دعوة");
            Assert.Contains("تم ارسال طلب اضافة لهذا الطالب من قبل", app.Screen);
            // Two back steps leave the error and the search page before logout is tapped.
            app.Do("back");
            app.Do("back");

            app.Tap("خروج");
            // As the invited student, accepting changes the row's status text in place. Reopening
            // the list after visiting notifications shows the accepted invitation is gone.
            AccountTests.LogIn(app, "student2@demo.example", "Demo1234");
            app.Tap("الدعوات");
            Assert.Contains("منى حسن إبراهيم", app.Screen);
            app.Tap("موافق");
            Assert.Contains("منى حسن إبراهيم | يريد متابعة حسابك كولي أمر | تم قبول الدعوة", app.Screen);
            app.Tap("الإشعارات");
            app.Tap("الدعوات");
            Assert.DoesNotContain("منى حسن إبراهيم", app.Screen);

            app.Tap("الرئيسية");
            app.Tap("خروج");
            // Back as the parent, both the accepted student and the original child are listed, so
            // accepting adds a link without replacing the existing one.
            AccountTests.LogIn(app, ParentEmail, "Demo1234");
            Assert.Contains("ParentHomePage", app.Page);
            Assert.Contains("سارة محمود", app.Screen);
            Assert.Contains(StudentName, app.Screen);
        }

        [Fact]
        public void TheParentCreatesAChildAccountWhichIsListedAndLogsIn()
        {
            using var app = AppSession.SignedIn(ParentEmail);
            app.Tap("إضافة: ابن - طالب");
            app.Tap("إنشاء حساب");
            // Submitting the empty form shows the gender prompt and stays on the registration
            // page.
            app.Tap("تسجيل");
            Assert.Contains("من فضلك قم باختيار النوع", app.Screen);
            Assert.Contains("ParentRegisterStudentPage", app.Page);

            // The name field is reached by an empty label.
            app.Type("", "يوسف منى");
            app.Pick("اختر الصف الدراسي", "الصف الثالث الابتدائى");
            app.Pick("سنة الميلاد", "2017");
            app.Tap("(male.png)");
            app.Tap("تسجيل");
            Assert.Contains("تم اضافة طالب تابع", app.Screen);
            app.Do("answer تم");
            Assert.Contains("ParentHomePage", app.Page);
            Assert.Contains("يوسف منى", app.Screen);
            Assert.Contains("الصف الثالث الابتدائى", app.Screen);

            // The child's login email is generated from the parent's address by the server. The
            // test reads it from the store and logs in with it and the demo password.
            var kid = LmsHost.Store.Users.Single(u => u.FullName == "يوسف منى");
            Assert.Equal("parent+kid1@demo.example", kid.Email);
            app.Tap("خروج");
            AccountTests.LogIn(app, kid.Email, "Demo1234");
            Assert.Contains("StudentHomePageRefac", app.Page);
            Assert.Contains("يوسف منى", app.Screen);
        }

        [Fact]
        public void FromTheProfileTheSubjectsProgressAndGuideTheTeachersAndTheClassesActivities()
        {
            using var app = ChildProfile();
            // Opens the child's subject card from the profile.
            app.Tap("(PancakeView)");
            Assert.Contains("ParentSubjectsHomePage", app.Page);
            app.Tap("مستوي التقدم في المادة");
            Assert.Contains("ViewSubjectProgressPage", app.Page);
            Assert.Contains("مستوي تقدمي في الرياضيات", app.Screen);
            Assert.Contains("23.3%", app.Screen);
            app.Do("back");
            app.Tap("دليل ولي الامر");
            Assert.Contains("ParentGuidePage", app.Page);
            app.Do("back");
            app.Do("back");

            // Teacher and class rows are tapped by a combined label of name and subject.
            app.Tap("خالد عبد الله محمود | الرياضيات");
            Assert.Contains("ViewTeacherPage", app.Page);
            Assert.Contains("1 فصل", app.Screen);
            Assert.Contains("رياضيات رابعة أ", app.Screen);
            app.Do("back");

            app.Tap("رياضيات رابعة أ | الرياضيات");
            Assert.Contains("ViewClassesPage", app.Page);
            Assert.Contains("واجب تمارين الجمع", app.Screen);
            Assert.Contains("اختبار الدرس الأول", app.Screen);
        }

        [Fact]
        public void RemovingTheChildFromItsProfileGoesBackToAHomeWithoutIt()
        {
            using var app = ChildProfile();
            // Unlinked meanwhile (from another device): the removal fails, and the page stays usable.
            var link = LmsHost.Store.ParentKids.Single(p => p.ParentId == ParentId && p.KidId == "a1000000-0000-4000-8000-000000000001");
            LmsHost.Store.ParentKids.Remove(link);
            app.Tap("حذف الطالب");
            app.Tap("نعم");
            Assert.Contains("ChildProfilePage", app.Page);
            LmsHost.Store.ParentKids.Add(link);

            app.Tap("حذف الطالب");
            app.Tap("نعم");
            Assert.Contains("ParentHomePage", app.Page);
            Assert.DoesNotContain(StudentName, app.Screen);
            // The link is gone while the user stays in Users: removal unlinks the child but keeps
            // its account.
            Assert.False(LmsHost.Store.IsParentOf(ParentId, "a1000000-0000-4000-8000-000000000001"));
            Assert.Contains(LmsHost.Store.Users, u => u.FullName == StudentName);
        }
    }
}
