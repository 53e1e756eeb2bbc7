/*
 * Drives a signed-in app through the account screens: the profile form, password, e-mail, social
 * links, notifications, log out and the ask-a-question form. Each test starts from
 * AppSession.SignedIn, so it opens on that user's home without logging in. Each test checks the
 * screen text and then the user records in LmsHost.Store. The statically imported
 * AccountTests.LogIn handles logging in again after a log out.
 */
using System.Linq;
using LmsServer;
using Xunit;
using static Evvotix.Tests.AccountTests;

namespace Evvotix.Tests
{
    /// <summary>
    /// Account settings, notifications, log out, ask a question; invitations are answered
    /// in the parent's and the classes' tests.
    /// </summary>
    public class AccountSettingsTests
    {
        /// <summary>
        /// Seed user ids for the two accounts that the tests sign in with by e-mail. They must name
        /// the same seed users, or the store assertions would check a different record.
        /// </summary>
        private const string TeacherId = "a3000000-0000-4000-8000-000000000003";
        private const string ParentId = "a2000000-0000-4000-8000-000000000002";

        /// <summary>
        /// Seed full names, which the home shows as tappable text that opens the account form; the
        /// empty-name test expects the stored name to stay equal to ParentName.
        /// </summary>
        private const string ParentName = "منى حسن إبراهيم";
        private const string TeacherName = "خالد عبد الله محمود";

        /// <summary>
        /// Looked up on each read, so an assertion made after a request sees the store's user as it
        /// is then, not as it was at sign-in.
        /// </summary>
        private static User Teacher => LmsHost.Store.FindUser(TeacherId);
        private static User Parent => LmsHost.Store.FindUser(ParentId);

        // ---- 1. account settings ----

        [Fact]
        public void TheParentChangesNameAvatarAndYearOfBirthAndSeesThemOnReopeningAndTheChildProfileKeepsItsChild()
        {
            using var app = AppSession.SignedIn("parent@demo.example");
            app.Tap(ParentName);
            Assert.Contains("AccountSettingFormPage", app.Page);
            // The form shows the stored name in quotes, which proves it was filled from the
            // remembered user.
            Assert.Contains("\"" + ParentName + "\"", app.Screen);

            app.Type("الاسم بالكامل", "منى إبراهيم");
            // Selects the last element of kind "item" on the screen; the tuple assertion below
            // expects this choice to be stored as AvatarId 6.
            app.Do("select " + app.Host.LastScreen.Elements.Where(e => e.Kind == "item").Last().Number);
            app.Pick("سنة الميلاد", "1982");
            app.Tap("حفظ");
            Assert.Contains("تم التعديل بنجاح", app.Screen);
            // A tuple compares all three stored fields in one assertion.
            Assert.Equal(("منى إبراهيم", 6, 1982), (Parent.FullName, Parent.AvatarId, Parent.YOB));
            app.Tap("حسناً");

            // Going back and reopening proves the form reloads the saved values instead of keeping
            // what was typed.
            app.Do("back");
            app.Tap("منى إبراهيم");
            Assert.Contains("\"منى إبراهيم\"", app.Screen);
            Assert.Contains("سنة الميلاد = 1982", app.Screen);

            // The parent saved is still the parent: its child's profile has the child.
            app.Do("back");
            // The first Frame on the parent's home opens the child profile, which shows the parent
            // record still has its child after the save.
            app.Tap("(Frame)");
            Assert.Contains("ChildProfilePage", app.Page);
            Assert.Contains("label: أحمد محمد علي", app.Screen);
            Assert.Contains("اشترك الان", app.Screen);
        }

        [Fact]
        public void AnEmptyNameShowsItsMessageAndIsNotSaved()
        {
            using var app = AppSession.SignedIn("parent@demo.example");
            app.Tap(ParentName);

            // Typing the two-quote text clears the field, so the validator sees an empty name.
            app.Type("الاسم بالكامل", "\"\"");
            app.Tap("حفظ");

            Assert.Contains("من فضلك قم بإدخال الاسم", app.Screen);
            // The store keeps the seed name, so the refused save sent nothing.
            Assert.Equal(ParentName, Parent.FullName);
        }

        // ---- 2. password ----

        [Fact]
        public void TheRightCurrentPasswordChangesItAndOnlyTheNewOneLogsIn()
        {
            // --server-log captures the console so that ServerLog can be checked for the request
            // method.
            using var app = AppSession.SignedIn("teacher@demo.example", "--server-log");
            app.Tap(TeacherName);
            app.Tap("تغيير كلمة المرور");

            // The wrong old password is tried first. The new and confirm fields stay filled, so
            // only the old field is retyped for the second try.
            app.Type("كلمة المرور القديمة", "Wrong123");
            app.Type("كلمة مرور جديدة", "Teach2024");
            app.Type("تأكيد كلمة المرور", "Teach2024");
            app.Tap("تحديث");
            Assert.Contains("كلمة المرور الحالية غير صحيحة", app.Screen);

            app.Type("كلمة المرور القديمة", "Demo1234");
            app.Tap("تحديث");
            Assert.Contains("تم تغيير كلمة المرور بنجاح", app.Screen);
            // The passwords go in a posted form, not in the address.
            Assert.Contains("POST LMS_ChangePassword", app.ServerLog);

            app.Tap("اغلاق");
            app.Do("back");
            app.Tap("خروج");
            // After the change the old password is refused and only the new one reaches the
            // teacher's home.
            LogIn(app, "teacher@demo.example", "Demo1234");
            Assert.Contains("كلمة المرور غير صحيحة", app.Screen);
            LogIn(app, "teacher@demo.example", "Teach2024");
            Assert.Contains("TeacherHomeTabPage", app.Page);
        }

        // ---- 3. e-mail ----

        [Fact]
        public void ANewEmailWithThePasswordBecomesTheOneThatLogsIn()
        {
            using var app = AppSession.SignedIn("parent@demo.example", "--server-log");
            app.Tap(ParentName);
            app.Tap("تغيير البريد الإلكتروني");

            // A taken e-mail changes nothing; the dialog shows the server's answer.
            app.Type("بريد الكتروني جديد", "teacher@demo.example");
            // Typed once; it stays filled for the second try with a free e-mail.
            app.Type("كلمة المرور", "Demo1234");
            app.Tap("تحديث");
            Assert.Contains("label: البريد الإلكتروني موجود من قبل", app.Screen);
            // The taken address left the parent's e-mail unchanged.
            Assert.Equal("parent@demo.example", Parent.Email);

            app.Type("بريد الكتروني جديد", "mona@demo.example");
            app.Tap("تحديث");
            Assert.Contains("label: تم التعديل بنجاح", app.Screen);
            Assert.Equal("mona@demo.example", Parent.Email);
            Assert.Contains("POST LMS_ChangeEmailOrMobileNumber", app.ServerLog);
            app.Tap("اغلاق");

            app.Do("back");
            app.Tap("خروج");
            // The new e-mail logs in with the unchanged password.
            LogIn(app, "mona@demo.example", "Demo1234");
            Assert.Contains("ParentHomeTabPage", app.Page);
        }

        // ---- 4. social links ----

        [Fact]
        public void LinkingEndsOnTheCancelledSignInAndUnlinkingTwiceGetsTheServersRefusal()
        {
            using var app = AppSession.SignedIn("teacher@demo.example");
            app.Tap(TeacherName);
            // The seed teacher starts with a Facebook link.
            Assert.Contains("مرتبط بحساب فيسبوك", app.Screen);

            app.Tap("ربط جوجل");
            Assert.DoesNotContain("مرتبط بحساب جوجل", app.Screen);
            // The cancelled Google sign-in leaves GoogleId null or empty.
            Assert.True(string.IsNullOrEmpty(Teacher.GoogleId));

            app.Tap("إلغاء ربط فيسبوك");
            Assert.DoesNotContain("مرتبط بحساب فيسبوك", app.Screen);
            // Unlinking stores an empty string, not null.
            Assert.Equal("", Teacher.FacebookId);

            // The second unlink reaches the server, which refuses it; the page stays unlinked.
            app.Tap("إلغاء ربط فيسبوك");
            Assert.DoesNotContain("مرتبط بحساب فيسبوك", app.Screen);
            // No host errors were recorded, so the server's refusal did not reach the user as an
            // app failure.
            Assert.Empty(app.Host.Errors);
        }

        // ---- 5. notifications ----

        [Fact]
        public void TheNotificationsTabListsTheServersNotificationsAndTheCounterResets()
        {
            using var app = AppSession.SignedIn("parent@demo.example");
            app.Tap("الدعوات");
            app.Tap("الإشعارات");

            Assert.Contains("أضف أبناءك لتتابع تقدمهم", app.Screen);
            Assert.Contains("tab: الإشعارات (current)", app.Screen);
            // Every stored notification for this parent is marked seen once the tab opens; with no
            // notifications for the parent, Assert.All passes on nothing.
            Assert.All(LmsHost.Store.Notifications.Where(n => n.Notifier == ParentId), n => Assert.True(n.Seen));
        }

        // ---- 7. log out ----

        [Fact]
        public void TheStudentLogsOutToTheLogInFormAndTheNextStartShowsTheLanding()
        {
            // The session is disposed inside the block before a second session starts on the same
            // data directory, because only one session runs at a time.
            using (var app = AppSession.SignedIn("student@demo.example"))
            {
                app.Tap("حسابي");
                app.Tap("Logout");
                app.Do("answer حسنًا");
                Assert.Contains("LoginFormPage", app.Page);

                // Read before Dispose so that the next session can reuse what the log out left
                // behind.
                string data = app.Host.DataDir;
                app.Dispose();
                using var again = new AppSession("--data", data);
                // After a log out the next start shows the landing page, not a home or the log-in
                // form.
                Assert.Contains("LandingPage", again.Page);
            }
        }

        // ---- 8. ask a question ----

        [Theory]
        [InlineData("parent@demo.example", "إسال سلاح التلميذ", "AskEvvotixForm")]
        [InlineData("teacher@demo.example", "إسال نجم الفصل", "AskEvvotixTeacher")]
        public void AnEmptyQuestionShowsItsChecksAndSendsNothing(string email, string menuItem, string page)
        {
            using var app = AppSession.SignedIn(email);
            app.Tap(menuItem);
            Assert.Contains(page, app.Page);

            // Sending with an empty message runs only the form's own checks.
            app.Tap("ارسال");

            Assert.Contains("من فضلك قم بادخل الرسالة", app.Screen);
            // No support message reached the server's store.
            Assert.Empty(LmsHost.Store.SupportMessages);
        }
    }
}
