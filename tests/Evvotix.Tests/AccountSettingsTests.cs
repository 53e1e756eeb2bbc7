using System.Linq;
using LmsServer;
using Prism;
using Prism.Ioc;
using Prism.Navigation;
using Xunit;
using static Evvotix.Tests.AccountTests;

namespace Evvotix.Tests
{
    /// <summary>
    /// Account settings, notifications, invitations, log out, ask a question (issue 6).
    /// </summary>
    public class AccountSettingsTests
    {
        private const string TeacherId = "a3000000-0000-4000-8000-000000000003";
        private const string ParentId = "a2000000-0000-4000-8000-000000000002";
        private const string StudentId = "a1000000-0000-4000-8000-000000000001";

        /// <summary>
        /// Opens a page the way the parent and teacher home menus do (NavigateAsync with the page's
        /// route from the home); those home pages come with their own areas.
        /// </summary>
        private static void OpenFromHomeMenu(AppSession app, string route)
        {
            app.Host.MainLoop.Invoke(() =>
            {
                var application = (PrismApplicationBase)Xamarin.Forms.Application.Current;
                application.Container.Resolve<INavigationService>().NavigateAsync(route);
            });
            app.Do("show");
            Assert.Contains(route, app.Page);
        }

        /// <summary>
        /// What the parent and teacher home menus' log out does after the server's LMS_LogoutUser
        /// (those menus are on their home pages): forget the user, go to the landing page.
        /// </summary>
        private static void LogOutTo(AppSession app)
        {
            app.Host.MainLoop.Invoke(() =>
            {
                var application = (PrismApplicationBase)Xamarin.Forms.Application.Current;
                application.Container.Resolve<Evvotix.Services.Interfaces.ISettingsService>().RemoveUserSetting();
                application.Container.Resolve<INavigationService>().NavigateAsync("/NavigationPage/LandingPage");
            });
            app.Do("show");
        }

        private static User Teacher => LmsHost.Store.FindUser(TeacherId);

        // ---- 1. account settings ----

        [Fact]
        public void TheTeacherChangesNameAvatarAndYearOfBirthAndSeesThemOnReopening()
        {
            using var app = AppSession.SignedIn("teacher@demo.example");
            OpenFromHomeMenu(app, "AccountSettingFormPage");
            Assert.Contains("خالد عبد الله محمود", app.Screen);

            Type(app, "الاسم بالكامل", "خالد محمود");
            app.Do("select " + app.Host.LastScreen.Elements.Where(e => e.Kind == "item").Last().Number);
            app.Do("pick " + app.Number("سنة الميلاد") + " 1982");
            Press(app, "حفظ");
            Assert.Contains("تم التعديل بنجاح", app.Screen);
            Assert.Equal(("خالد محمود", 7, 1982), (Teacher.FullName, Teacher.AvatarId, Teacher.YOB));
            app.Tap("حسناً");

            app.Do("back");
            OpenFromHomeMenu(app, "AccountSettingFormPage");
            Assert.Contains("\"خالد محمود\"", app.Screen);
            Assert.Contains("سنة الميلاد = 1982", app.Screen);
        }

        [Fact]
        public void AnEmptyNameShowsItsMessageAndIsNotSaved()
        {
            using var app = AppSession.SignedIn("parent@demo.example");
            OpenFromHomeMenu(app, "AccountSettingFormPage");

            Type(app, "الاسم بالكامل", "\"\"");
            Press(app, "حفظ");

            Assert.Contains("من فضلك قم بإدخال الاسم", app.Screen);
            Assert.Equal("منى حسن إبراهيم", LmsHost.Store.FindUser(ParentId).FullName);
        }

        // ---- 2. password ----

        [Fact]
        public void TheRightCurrentPasswordChangesItAndOnlyTheNewOneLogsIn()
        {
            using var app = AppSession.SignedIn("teacher@demo.example");
            OpenFromHomeMenu(app, "AccountSettingFormPage");
            Press(app, "تغيير كلمة المرور");

            Type(app, "كلمة المرور القديمة", "Wrong123");
            Type(app, "كلمة مرور جديدة", "Teach2024");
            Type(app, "تأكيد كلمة المرور", "Teach2024");
            app.Tap("تحديث");
            Assert.Contains("كلمة المرور الحالية غير صحيحة", app.Screen);

            Type(app, "كلمة المرور القديمة", "Demo1234");
            app.Tap("تحديث");
            Assert.Contains("تم تغيير كلمة المرور بنجاح", app.Screen);

            app.Tap("اغلاق");
            LogOutTo(app);
            LogIn(app, "teacher@demo.example", "Demo1234");
            Assert.Contains("كلمة المرور غير صحيحة", app.Screen);
            LogIn(app, "teacher@demo.example", "Teach2024");
            Assert.Contains("TeacherHomeTabPage", app.Page);
        }

        // ---- 3. e-mail ----

        [Fact]
        public void ANewEmailWithThePasswordBecomesTheOneThatLogsIn()
        {
            using var app = AppSession.SignedIn("parent@demo.example");
            OpenFromHomeMenu(app, "AccountSettingFormPage");
            Press(app, "تغيير البريد الإلكتروني");

            // A taken e-mail changes nothing; the dialog shows the server's answer.
            Type(app, "بريد الكتروني جديد", "teacher@demo.example");
            Type(app, "كلمة المرور", "Demo1234");
            app.Tap("تحديث");
            Assert.Contains("label: البريد الإلكتروني موجود من قبل", app.Screen);
            Assert.Equal("parent@demo.example", LmsHost.Store.FindUser(ParentId).Email);

            Type(app, "بريد الكتروني جديد", "mona@demo.example");
            app.Tap("تحديث");
            Assert.Contains("label: تم التعديل بنجاح", app.Screen);
            Assert.Equal("mona@demo.example", LmsHost.Store.FindUser(ParentId).Email);
            app.Tap("اغلاق");

            LogOutTo(app);
            LogIn(app, "mona@demo.example", "Demo1234");
            Assert.Contains("ParentHomeTabPage", app.Page);
        }

        // ---- 4. social links ----

        [Fact]
        public void LinkingEndsOnTheCancelledSignInAndUnlinkingTwiceGetsTheServersRefusal()
        {
            using var app = AppSession.SignedIn("teacher@demo.example");
            OpenFromHomeMenu(app, "AccountSettingFormPage");
            Assert.Contains("مرتبط بحساب فيسبوك", app.Screen);

            Press(app, "ربط جوجل");
            Assert.DoesNotContain("مرتبط بحساب جوجل", app.Screen);
            Assert.True(string.IsNullOrEmpty(Teacher.GoogleId));

            Press(app, "إلغاء ربط فيسبوك");
            Assert.DoesNotContain("مرتبط بحساب فيسبوك", app.Screen);
            Assert.Equal("", Teacher.FacebookId);

            // The second unlink reaches the server, which refuses it; the page stays unlinked.
            Press(app, "إلغاء ربط فيسبوك");
            Assert.DoesNotContain("مرتبط بحساب فيسبوك", app.Screen);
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
            Assert.All(LmsHost.Store.Notifications.Where(n => n.Notifier == ParentId), n => Assert.True(n.Seen));
        }

        // ---- 6. invitations ----

        [Fact]
        public void TheStudentAcceptsTheParentsInvitationAndTheParentFollowsThem()
        {
            using var app = AppSession.SignedIn("student@demo.example");
            app.Tap("الدعوات");
            Assert.Contains("منى حسن إبراهيم", app.Screen);

            ClassesTests.Press(app, "موافق");
            Assert.Contains("منى حسن إبراهيم | يريد متابعة حسابك كولي أمر | تم قبول الدعوة", app.Screen);

            Assert.True(LmsHost.Store.IsParentOf(ParentId, StudentId));
            Assert.Contains(LmsHost.Store.Notifications, n => n.Notifier == ParentId && n.NotificationBody.Contains("قبل"));
            app.Tap("الإشعارات");
            app.Tap("الدعوات");
            Assert.DoesNotContain("منى حسن إبراهيم", app.Screen);
        }

        [Fact]
        public void TheTeacherRejectsAStudentsJoinRequest()
        {
            using var app = AppSession.SignedIn("teacher@demo.example");
            Invitation request = LmsHost.Store.AddInvitation(2, StudentId, TeacherId, "CLASS-1");
            app.Tap("الدعوات");
            Assert.Contains("أحمد محمد علي", app.Screen);

            ClassesTests.Press(app, "رفض");
            Assert.Contains("| تم رفض الدعوة", app.Screen);

            Assert.Equal(2, request.Status);
            Assert.Contains(LmsHost.Store.Notifications, n => n.Notifier == StudentId && n.NotificationBody.Contains("رفض"));
        }

        // ---- 7. log out ----

        [Fact]
        public void TheStudentLogsOutToTheLogInFormAndTheNextStartShowsTheLanding()
        {
            using (var app = AppSession.SignedIn("student@demo.example"))
            {
                app.Tap("حسابي");
                app.Tap("Logout");
                app.Do("answer حسنًا");
                Assert.Contains("LoginFormPage", app.Page);

                string data = app.Host.DataDir;
                app.Dispose();
                using var again = new AppSession("--data", data);
                Assert.Contains("LandingPage", again.Page);
            }
        }

        // ---- 8. ask a question ----

        [Theory]
        [InlineData("parent@demo.example", "AskEvvotixForm")]
        [InlineData("teacher@demo.example", "AskEvvotixTeacher")]
        public void AnEmptyQuestionShowsItsChecksAndSendsNothing(string email, string route)
        {
            using var app = AppSession.SignedIn(email);
            OpenFromHomeMenu(app, route);
            // The subject list comes from the subjects' areas (LMS_GetAvailableSubject,
            // LMS_GetTeacherSubject); without it the page says so in a popup.
            if (app.Screen.Contains("-- popup"))
            {
                app.Do("tap " + app.Host.LastScreen.Elements.First(e => e.Kind == "background").Number);
            }

            app.Tap("ارسال");

            Assert.Contains("من فضلك قم بادخل الرسالة", app.Screen);
            Assert.Empty(LmsHost.Store.SupportMessages);
        }
    }
}
