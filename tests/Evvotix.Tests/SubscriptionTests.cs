/*
 * Exercises the subscription flow against the in-process LMS server. A session reaches the form by
 * the app link, the locked exercise's popup or the child profile. PayByCarrier then fills number
 * and operator and returns the payment the server created, and ConfirmPin sends a PIN. Assertions
 * read both the rendered screen and LmsHost.Store, whose payments stay unpaid unless a test calls
 * MarkPaid before the PIN is confirmed, so the same right PIN gives failure or success. Fawry is
 * checked by recomputing the signature its checkout page embeds.
 */
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using AndroidHost;
using Evvotix.Constant;
using LmsServer;
using Xamarin.Forms;
using Xunit;

namespace Evvotix.Tests
{
    /// <summary>
    /// The subscription form, carrier billing with its PIN, promo codes and Fawry, entered as the
    /// student's app link does, or from the locked object's popup and the child profile. Billing
    /// answers unpaid unless the test marks the payment paid.
    /// </summary>
    public class SubscriptionTests
    {
        private const string StudentEmail = "student@demo.example";
        private const string ParentEmail = "parent@demo.example";
        private const string SubscriptionLink = "https://evvotix.example/appsubscription?abc=1";
        private const string Form = "SubscribtionFormPage";

        /// <summary>
        /// Asserts the form opened before returning, so a later failure is not misread; the caller
        /// owns the session and disposes it.
        /// </summary>
        private static AppSession StudentForm()
        {
            var app = AppSession.SignedIn(StudentEmail, "--link", SubscriptionLink);
            Assert.Contains(Form, app.Page);
            return app;
        }

        /// <summary>
        /// Queried on each access, so reads after the server changes the user see its current
        /// state.
        /// </summary>
        private static User Student => LmsHost.Store.Users.First(u => u.Email == StudentEmail);

        /// <summary>Number, operator and "pay now": the carrier asks for the PIN.</summary>
        internal static Payment PayByCarrier(AppSession app, string mobile = "01012345678", string operatorName = "Vodafone")
        {
            app.Type("", mobile);
            app.Pick("اختار الشبكة", operatorName);
            app.Tap("دفع الآن");
            Assert.Contains("ConfirmPage", app.Page);
            // Takes the newest payment, relying on the pay-now tap having just added it.
            return LmsHost.Store.Payments.Last();
        }

        internal static void ConfirmPin(AppSession app, string pin)
        {
            app.Type("", pin);
            app.Tap("تأكيد الدفع");
        }

        [Fact]
        public void ACarrierPaymentAsksForThePinAndItsRightPinIsAnsweredUnpaid()
        {
            using var app = StudentForm();
            Assert.Contains("اشتراك شهري - 50 جنيه", app.Screen);
            Assert.Contains("اشتراك الترم - 120 جنيه", app.Screen);

            Payment payment = PayByCarrier(app);
            // The server stores the number with the leading 0 replaced by 20: "01012345678"
            // becomes "201012345678".
            Assert.Equal("201012345678", payment.Msisdn);
            Assert.Contains("التكلفة الاجمالية : 50 جنيه مصري", app.Screen);

            ConfirmPin(app, payment.Pin);
            Assert.Contains("عذرًا ، عملية غير ناجحة", app.Screen);
            app.Do("answer حسنًا");

            // After the failure is dismissed the app stays on the PIN page, and neither the course
            // nor the user's flag becomes subscribed.
            Assert.Contains("ConfirmPage", app.Page);
            Assert.False(LmsHost.Store.IsSubscribed(Student.UserId, "MATH_4_1"));
            Assert.False(Student.Subscribed);
        }

        [Fact]
        public void AWrongPinIsRefusedAndAResentPinIsTheOneThatCounts()
        {
            using var app = StudentForm();
            Payment payment = PayByCarrier(app);

            // Sends a PIN sure to differ from the real one: 4321 if the real PIN is 1234,
            // otherwise 1234.
            ConfirmPin(app, payment.Pin == "1234" ? "4321" : "1234");
            Assert.Contains("عذرًا ، رمز التحقق غير صالح", app.Screen);
            app.Do("answer حسنًا");

            // The resend must move this time forward; the check reads the same Payment instance
            // the server updates.
            var sentAt = payment.PinSentAt;
            app.Tap("إعادة إرسال كود التفعيل");
            Assert.Contains("تم إرسال الكود بنجاح", app.Screen);
            app.Do("answer حسنًا");
            Assert.True(payment.PinSentAt > sentAt);

            // payment.Pin is read after the resend, so this is the current PIN; the payment is
            // still unpaid, hence the failure message.
            ConfirmPin(app, payment.Pin);
            Assert.Contains("عذرًا ، عملية غير ناجحة", app.Screen);
        }

        [Fact]
        public void ANumberOfAnotherOperatorIsRefusedBeforeAnyPin()
        {
            using var app = StudentForm();
            app.Type("", "01212345678");
            app.Pick("اختار الشبكة", "Vodafone");
            app.Tap("دفع الآن");

            // The number's prefix does not match the chosen operator, so the app refuses it and
            // the server records no payment and sends no PIN.
            Assert.Contains("يوجد خطا في عملية الدفع", app.Screen);
            Assert.Empty(LmsHost.Store.Payments);
        }

        [Fact]
        public void ASeededPromoCodeChangesTheOfferAndAnUnknownOneIsInvalid()
        {
            using var app = StudentForm();
            app.Tap("إستخدم البروموكود");
            // With the network off, the first apply fails with the connection message; the network
            // is restored before the next attempts.
            app.Do("network off");
            app.Type("", "evvo50");
            app.Tap("إستخدم البروموكود", "tap");
            Assert.Contains("تأكد من اتصالك بالانترنت", app.Screen);
            app.Do("answer حسناً");
            app.Do("network on");

            app.Type("", "NOPE");
            app.Tap("إستخدم البروموكود", "tap");
            Assert.Contains("هذا البرموكود غير صالح للإسنخدام", app.Screen);

            app.Type("", "evvo50");
            app.Tap("إستخدم البروموكود", "tap");
            // A valid code closes the popup and replaces the offers: the term offer drops to 60
            // and the monthly offer is gone, so the carrier total becomes 60.
            Assert.DoesNotContain("PromoCodePopup", app.Screen);
            Assert.Contains("اشتراك الترم بالبروموكود - 60 جنيه", app.Screen);
            Assert.DoesNotContain("اشتراك شهري - 50 جنيه", app.Screen);

            PayByCarrier(app);
            Assert.Contains("التكلفة الاجمالية : 60 جنيه مصري", app.Screen);
        }

        [Fact]
        public void FawryShowsItsCheckoutFromTheSettingsAndReturningUnpaidLeavesTheSubscriptionOff()
        {
            using var app = StudentForm();
            app.Type("", "01012345678");
            app.Pick("اختار الشبكة", "Vodafone");
            app.Tap("فوري");
            Assert.Contains("FawrySubscriptionPage", app.Page);

            // Single also proves Fawry created exactly one payment, whose Id is the merchant
            // reference.
            Payment order = LmsHost.Store.Payments.Single();
            var web = (WebView)app.Host.LastScreen.Elements.First(e => e.Kind == "web").Target;
            string html = ((HtmlWebViewSource)web.Source).Html;
            // The signature is the SHA-256 hex of merchant code, order id, return URL, the literal
            // 101, the amount "50.00" and the security key, concatenated in that order; any change
            // to order or formatting changes the hash.
            string signature = Sha256(ApiConstants.FawryMerchantCode + order.Id + ApiConstants.FawryReturnUrl + "101" + "50.00" + ApiConstants.FawrySecurityKey);
            Assert.Contains("merchantCode: '" + ApiConstants.FawryMerchantCode + "'", html);
            Assert.Contains("merchantRefNum: '" + order.Id + "'", html);
            Assert.Contains("signature: '" + signature + "'", html);

            // The page's back button reports code -1 through the URL it navigates to.
            app.Host.MainLoop.Invoke(() => web.SendNavigating(new WebNavigatingEventArgs(WebNavigationEvent.NewPage, web.Source,
                "https://evvotix.example/" + System.Uri.EscapeDataString("{\"code\":\"-1\"}"))));
            // Re-renders after the navigation raised on the main loop, so Page and Screen reflect
            // where it led.
            app.Do("show");

            Assert.Contains(Form, app.Page);
            Assert.False(order.Paid);
            Assert.False(LmsHost.Store.IsSubscribed(Student.UserId, "MATH_4_1"));
        }

        [Fact]
        public void APaymentMarkedPaidActivatesTheSubscriptionWithTheSamePin()
        {
            using var app = AppSession.SignedIn(StudentEmail);
            OpenPremiumExercise(app);
            app.Tap("اشترك الان", "button");
            Assert.Contains(Form, app.Page);
            Payment payment = PayByCarrier(app);
            // Marking the payment paid before confirming is what turns the same PIN into a
            // success.
            Assert.True(LmsHost.Store.MarkPaid(payment.Id));

            ConfirmPin(app, payment.Pin);
            Assert.Contains("تم الإشتراك بنجاح وخصم50 جنيه من رصيدك", app.Screen);
            app.Do("answer حسنًا");
            Assert.Contains("StudentHomeTabPage", app.Page);

            // The app link, at the next log in, finds the form saying so.
            app.Do("link " + SubscriptionLink);
            // Logging out and back in runs the splash handlers, which open the stored link.
            app.Tap("حسابي");
            app.Tap("Logout");
            app.Do("answer حسنًا");
            AccountTests.LogIn(app, StudentEmail, "Demo1234");
            Assert.Contains(Form, app.Page);
            Assert.Contains("انت بالفعل مشترك", app.Screen);

            // The premium object opens now.
            app.Do("back");
            OpenPremiumExercise(app);
            Assert.DoesNotContain("LockedLOPopup", app.Screen);
            Assert.Contains("LOExercisePage", app.Page);
        }

        [Fact]
        public void AParentSubscribesAChildWithTheChildProfilesParameters()
        {
            using var app = AppSession.SignedIn(ParentEmail);
            app.Tap("(Frame)");
            app.Tap("اشترك الان");
            Assert.Contains(Form, app.Page);
            Payment payment = PayByCarrier(app, "01112345678", "Etisalat");
            // The payment belongs to the child, not the parent, since the form was opened with the
            // child profile's parameters.
            Assert.Equal(Student.UserId, payment.UserId);
            LmsHost.Store.MarkPaid(payment.Id);
            ConfirmPin(app, payment.Pin);
            app.Do("answer حسنًا");

            Assert.Contains("ParentHomeTabPage", app.Page);
            Assert.Contains("أحمد محمد علي | الصف الرابع الابتدائى | مشترك", app.Screen);
            app.Tap("(Frame)");
            Assert.Contains("ChildProfilePage", app.Page);
            // Once subscribed, the child profile no longer offers the subscribe button.
            Assert.DoesNotContain("اشترك الان", app.Screen);
        }

        /// <summary>From the student's home to the premium exercise of mathematics lesson 2.1.</summary>
        private static void OpenPremiumExercise(AppSession app)
        {
            app.Tap("الرياضيات | الفصل الدراسى الأول", "tap");
            app.Tap("- الدرس 1", "tap", 2);
            app.Tap("تدريب: الرياضيات 2.1", "tap");
        }

        private static string Sha256(string text)
        {
            byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(text));
            // Lowercase two-digit hex per byte, matching the text the page embeds.
            return string.Concat(hash.Select(b => b.ToString("x2")));
        }
    }
}
