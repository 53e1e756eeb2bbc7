/*
 * Runs each sign-in and sign-up path from a fresh AppSession that has no remembered user, so each
 * test starts on the landing page. The tests tap and type by visible text and then check the page
 * name, the screen text and the server's LmsHost.Store. LogIn and LatestCode are internal so that
 * other test classes can reuse them. OpenRegistration and FillRegistration bring a new account up
 * to the point where it is submitted.
 */
using System;
using System.IO;
using System.Linq;
using LmsServer;
using Xunit;

namespace Evvotix.Tests
{
    /// <summary>
    /// Sign in and sign up: each job from the landing page, as a user does it. Codes the
    /// server "sends" are read from its store, where its log line comes from.
    /// </summary>
    public class AccountTests
    {
        /// <summary>
        /// The shared seed password of every demo account used here.
        /// </summary>
        private const string Password = "Demo1234";

        // ---- helpers ----

        internal static void LogIn(AppSession app, string emailOrMobile, string password)
        {
            // The form is opened only when it is not already showing, so LogIn works from the
            // landing page and after a log out that ends on the form.
            if (!app.Page.Contains("LoginFormPage"))
            {
                app.Tap("دخول");
            }
            app.Type("البريد الإلكتروني / رقم الموبايل", emailOrMobile);
            app.Type("كلمة المرور", password);
            // This second tap on the same text is the form's submit button.
            app.Tap("دخول");
        }

        /// <summary>
        /// Takes the last code stored for the purpose ("sms", "email" or "reset"), which the tests
        /// treat as the newest one; Last throws if none exists.
        /// </summary>
        internal static string LatestCode(string purpose)
        {
            return LmsHost.Store.AccountCodes.Last(c => c.Purpose == purpose).Code;
        }

        /// <summary>
        /// Goes from the landing page through log-in and new-user to the chosen role tab, then
        /// checks that the registration form opened.
        /// </summary>
        private static void OpenRegistration(AppSession app, string role)
        {
            app.Tap("دخول");
            app.Tap("تسجيل مستخدم جديد");
            app.Tap(role);
            Assert.Contains("RegisterationFormPage", app.Page);
        }

        /// <summary>
        /// The password is fixed. confirm defaults to the same value, so only a test that passes
        /// another value gets a mismatch.
        /// </summary>
        private static void FillRegistration(AppSession app, string emailOrMobile, string name, string confirm = "Secret123")
        {
            app.Type("البريد الإلكتروني / رقم الموبايل", emailOrMobile);
            app.Type("الاسم بالكامل", name);
            app.Type("كلمة المرور", "Secret123");
            app.Type("تأكيد كلمة المرور", confirm);
        }

        // ---- 1. log in ----

        [Theory]
        [InlineData("student@demo.example", "StudentHomeTabPage")]
        [InlineData("parent@demo.example", "ParentHomeTabPage")]
        [InlineData("teacher@demo.example", "TeacherHomeTabPage")]
        public void EachDemoAccountLogsInToTheHomeOfItsRole(string email, string home)
        {
            using var app = new AppSession();

            LogIn(app, email, Password);

            Assert.Contains(home, app.Page);
        }

        [Fact]
        public void AWrongPasswordShowsTheServersMessageAndAnEmptyFormSendsNothing()
        {
            using var app = new AppSession();
            app.Tap("دخول");

            // The first tap opened the form; this second tap submits it empty.
            app.Tap("دخول");
            Assert.Contains("من فضلك قم بإدخال البريد الإلكتروني أو رقم موبايل", app.Screen);
            Assert.Contains("من فضلك قم بإدخال كلمة المرور", app.Screen);
            // No loading indicator appeared, so the client-side checks stopped the request.
            Assert.DoesNotContain("loading", app.Screen);

            LogIn(app, "parent@demo.example", "Wrong123");
            Assert.Contains("LoginFormPage", app.Page);
            Assert.Contains("البريد الإلكتروني أو رقم الموبايل أو كلمة المرور غير صحيحة", app.Screen);
        }

        // ---- 2 and 4. an unconfirmed mobile: the SMS code, resend ----

        [Fact]
        public void AnUnconfirmedMobileIsVerifiedWithTheSmsCodeAndThenLogsInHome()
        {
            using var app = new AppSession();

            // This seed mobile number is unconfirmed, so logging in leads to the SMS verification
            // page and not a home.
            LogIn(app, "01000000004", Password);
            Assert.Contains("VerificationMessagePage", app.Page);
            Assert.Contains("تم إرسال الرمز السري", app.Screen);
            app.Tap("حسناً");

            // The first code is kept, then a resend is requested; the codes must differ, and the
            // old one is refused below.
            string first = LatestCode("sms");
            app.Tap("اعادة ارسال");
            app.Tap("حسناً");
            Assert.NotEqual(first, LatestCode("sms"));

            app.Type("كود التفعيل", first);
            app.Tap("ارسال");
            Assert.Contains("label: غير صحيح", app.Screen);
            app.Tap("حسناً");

            // Only the newest SMS code activates the account.
            app.Type("كود التفعيل", LatestCode("sms"));
            app.Tap("ارسال");
            Assert.Contains("تم تفعيل الحساب بنجاح", app.Screen);
            app.Tap("حسنًا");
            Assert.Contains("LoginFormPage", app.Page);

            // The activated mobile now logs in to the student's home.
            LogIn(app, "01000000004", Password);
            Assert.Contains("StudentHomeTabPage", app.Page);
        }

        // ---- 3 and 4. register, the profile form, the verification page ----

        [Fact]
        public void TheRegistrationFormChecksPolicyPasswordsAndGradeBeforeSending()
        {
            using var app = new AppSession();
            OpenRegistration(app, "طالب");

            // The policy page is opened and closed by tapping the background; this does not tick
            // the policy box, so the policy check fails below.
            app.Tap("أوافق على شروط الاستخدام");
            Assert.Contains("web: http://127.0.0.1:5080/media/rules.html", app.Screen);
            app.Tap("", "background");

            // confirm differs from the password by one character and no grade is picked, so three
            // checks fail at once.
            FillRegistration(app, "new.student@demo.example", "طالب جديد", confirm: "Secret124");
            app.Tap("تسجيل");

            Assert.Contains("كلمة المرور وتأكيد كلمة المرور غير متطابقين", app.Screen);
            Assert.Contains("من فضلك قم باختيار سنة دراسية", app.Screen);
            Assert.Contains("يجب الموافقة أولاً على شروط الاستخدام", app.Screen);
            // No account was created for the e-mail.
            Assert.Null(LmsHost.Store.FindUserByEmail("new.student@demo.example"));
        }

        [Fact]
        public void ANewStudentSavesTheProfileAndIsSentToConfirmTheEmailWhoseLinkIsResent()
        {
            using var app = new AppSession();
            OpenRegistration(app, "طالب");
            FillRegistration(app, "new.student@demo.example", "طالب جديد");
            app.Pick("اختر الصف الدراسي", "4");
            // Ticks the policy checkbox this time, so the registration goes through.
            app.Tap("", "checkbox");
            app.Tap("تسجيل");
            Assert.Contains("UpdateUserProfileForm", app.Page);

            // Selects the second element of kind "item", which the tuple below expects to be
            // stored as AvatarId 4.
            app.Do("select " + app.Host.LastScreen.Elements.Where(e => e.Kind == "item").ElementAt(1).Number);
            app.Pick("سنة الميلاد", "2015");
            app.Tap("female.png");
            app.Tap("استكمال");

            Assert.Contains("VerificationEmailPage", app.Page);
            User user = LmsHost.Store.FindUserByEmail("new.student@demo.example");
            // The tuple checks the role, the grade 4 that was picked, the year of birth, the
            // Gender 2 stored after female.png, and the avatar.
            Assert.Equal((1, 4, 2015, 2, 4), (user.UserRole, user.StudingYear, user.YOB, user.Gender, user.AvatarId));
            Assert.False(user.EmailConfirmed);

            // For e-mail the stored code is the link; a resend must store a different one.
            string link = LatestCode("email");
            app.Tap("إعادة تفعيل");
            Assert.Contains("تم إرسال رابط تفعيل", app.Screen);
            Assert.NotEqual(link, LatestCode("email"));
        }

        /// <summary>
        /// A mobile number leads to SMS verification and an e-mail to e-mail verification; roleId
        /// is the UserRole the store must keep.
        /// </summary>
        [Theory]
        [InlineData("ولي امر", "01100000009", 2, "VerificationMessagePage")]
        [InlineData("معلم", "new.teacher@demo.example", 3, "VerificationEmailPage")]
        public void ANewParentOrTeacherSkipsTheProfileAndIsSentToVerify(string role, string emailOrMobile, int roleId, string page)
        {
            using var app = new AppSession();
            OpenRegistration(app, role);
            FillRegistration(app, emailOrMobile, "مستخدم جديد");
            app.Tap("", "checkbox");
            app.Tap("تسجيل");
            Assert.Contains("UpdateUserProfileForm", app.Page);

            // Skipping the profile form goes straight to verification.
            app.Tap("لاحقًا");

            Assert.Contains(page, app.Page);
            // Single requires exactly one user with this name in the store.
            Assert.Equal(roleId, LmsHost.Store.Users.Single(u => u.FullName == "مستخدم جديد").UserRole);
        }

        [Fact]
        public void RegisteringATakenEmailShowsTheServersRefusal()
        {
            using var app = new AppSession();
            OpenRegistration(app, "معلم");
            FillRegistration(app, "teacher@demo.example", "معلم آخر");
            app.Tap("", "checkbox");
            app.Tap("تسجيل");

            // The form stays open and shows the server's refusal.
            Assert.Contains("RegisterationFormPage", app.Page);
            Assert.Contains("البريد الإلكتروني موجود من قبل", app.Screen);
        }

        // ---- 5. forgotten password ----

        [Fact]
        public void AForgottenPasswordIsResetWithTheCodeAndOnlyTheNewOneLogsIn()
        {
            using var app = new AppSession("--server-log");
            app.Tap("دخول");
            app.Tap("هل نسيت كلمة المرور");
            // An unknown account gets the server's not-found message.
            app.Type("البريد الإلكتروني / رقم الموبايل", "nobody@demo.example");
            app.Tap("إرسال");
            Assert.Contains("البريد الإلكتروني أو رقم الموبايل غير موجود", app.Screen);

            app.Type("البريد الإلكتروني / رقم الموبايل", "parent@demo.example");
            app.Tap("إرسال");
            Assert.Contains("ResetPasswordPage", app.Page);
            // The reset code is read from the store, as if it had been received.
            app.Type("كود التفعيل", LatestCode("reset"));
            app.Type("كلمة المرور", "NewPass99");
            app.Type("تأكيد كلمة المرور", "NewPass99");
            app.Tap("إرسال");
            // Dismisses the success alert before logging in again.
            app.Do("answer حسنًا");
            // The code and the new password go in a posted form, not in the address.
            Assert.Contains("POST LMS_ResetPassword", app.ServerLog);

            // The old password is refused and only the new one reaches the parent's home.
            LogIn(app, "parent@demo.example", Password);
            Assert.Contains("كلمة المرور غير صحيحة", app.Screen);
            LogIn(app, "parent@demo.example", "NewPass99");
            Assert.Contains("ParentHomeTabPage", app.Page);
        }

        // ---- 6. social sign-in ----

        [Fact]
        public void EachSocialButtonEndsOnTheCancelledSignInWithoutARequest()
        {
            using var app = new AppSession();
            app.Tap("دخول");

            // Each button is checked in turn on the same form; every one must end back on it with
            // no loading indicator and no error.
            foreach (string logo in new[] { "facebooklogo.png", "googlelogo.png", "microsoftOffice.png" })
            {
                app.Tap(logo);
                Assert.Contains("LoginFormPage", app.Page);
                Assert.DoesNotContain("loading", app.Screen);
                Assert.Empty(app.Host.Errors);
            }
        }

        // ---- 7. the stored user ----

        [Fact]
        public void AfterALogInTheNextStartGoesStraightToTheHome()
        {
            // A data directory of its own, shared by both sessions, so the second session reads
            // what the first one stored at log in.
            string data = Path.Combine(Path.GetTempPath(), "evvotix-test-" + Guid.NewGuid().ToString("N"));
            using (var app = new AppSession("--data", data))
            {
                LogIn(app, "teacher@demo.example", Password);
                Assert.Contains("TeacherHomeTabPage", app.Page);
            }
            // The second start finds the stored user and skips the landing page.
            using (var again = new AppSession("--data", data))
            {
                Assert.Contains("TeacherHomeTabPage", again.Page);
            }
        }
    }
}
