using System.Linq;
using System.Security.Cryptography;
using System.Text;
using AndroidHost;
using Evvotix.Constant;
using LmsServer;
using Prism;
using Prism.Ioc;
using Prism.Navigation;
using Xamarin.Forms;
using Xunit;

namespace Evvotix.Tests
{
    /// <summary>
    /// The subscription form, carrier billing with its PIN, promo codes and Fawry, entered as the
    /// student's app link does (the locked object and the child profile come with other issues and
    /// pass the same route and parameters). Billing answers unpaid unless the test marks the
    /// payment paid.
    /// </summary>
    public class SubscriptionTests
    {
        private const string StudentEmail = "student@demo.example";
        private const string ParentEmail = "parent@demo.example";
        private const string SubscriptionLink = "https://evvotix.example/appsubscription?abc=1";
        private const string Form = "SubscribtionFormPage";

        private static AppSession StudentForm()
        {
            var app = AppSession.SignedIn(StudentEmail, "--link", SubscriptionLink);
            Assert.Contains(Form, app.Page);
            return app;
        }

        private static User Student => LmsHost.Store.Users.First(u => u.Email == StudentEmail);

        /// <summary>Number, operator and "pay now": the carrier asks for the PIN.</summary>
        internal static Payment PayByCarrier(AppSession app, string mobile = "01012345678", string operatorName = "Vodafone")
        {
            app.Do("type " + First(app, "entry") + " " + mobile);
            app.Do("pick " + First(app, "picker") + " " + operatorName);
            app.Tap("دفع الآن");
            Assert.Contains("ConfirmPage", app.Page);
            return LmsHost.Store.Payments.Last();
        }

        internal static void ConfirmPin(AppSession app, string pin)
        {
            app.Do("type " + First(app, "entry") + " " + pin);
            app.Tap("تأكيد الدفع");
        }

        /// <summary>Taps the tappable view with this text that is not under the open popup.</summary>
        private static void TapInPopup(AppSession app, string text)
        {
            app.Do("tap " + app.Host.LastScreen.Elements.First(e => e.Number > 0 && e.Kind == "tap" && e.Text.Contains(text)).Number);
        }

        private static int First(AppSession app, string kind)
        {
            var element = app.Host.LastScreen.Elements.FirstOrDefault(e => e.Kind == kind && e.Number > 0);
            Assert.True(element != null, "no " + kind + " on:\n" + app.Screen);
            return element.Number;
        }

        [Fact]
        public void ACarrierPaymentAsksForThePinAndItsRightPinIsAnsweredUnpaid()
        {
            using var app = StudentForm();
            Assert.Contains("اشتراك شهري - 50 جنيه", app.Screen);
            Assert.Contains("اشتراك الترم - 120 جنيه", app.Screen);

            Payment payment = PayByCarrier(app);
            Assert.Equal("201012345678", payment.Msisdn);
            Assert.Contains("التكلفة الاجمالية : 50 جنيه مصري", app.Screen);

            ConfirmPin(app, payment.Pin);
            Assert.Contains("عذرًا ، عملية غير ناجحة", app.Screen);
            app.Do("answer حسنًا");

            Assert.Contains("ConfirmPage", app.Page);
            Assert.False(LmsHost.Store.IsSubscribed(Student.UserId, "MATH_4_1"));
            Assert.False(Student.Subscribed);
        }

        [Fact]
        public void AWrongPinIsRefusedAndAResentPinIsTheOneThatCounts()
        {
            using var app = StudentForm();
            Payment payment = PayByCarrier(app);

            ConfirmPin(app, payment.Pin == "1234" ? "4321" : "1234");
            Assert.Contains("عذرًا ، رمز التحقق غير صالح", app.Screen);
            app.Do("answer حسنًا");

            var sentAt = payment.PinSentAt;
            app.Tap("إعادة إرسال كود التفعيل");
            Assert.Contains("تم إرسال الكود بنجاح", app.Screen);
            app.Do("answer حسنًا");
            Assert.True(payment.PinSentAt > sentAt);

            ConfirmPin(app, payment.Pin);
            Assert.Contains("عذرًا ، عملية غير ناجحة", app.Screen);
        }

        [Fact]
        public void ANumberOfAnotherOperatorIsRefusedBeforeAnyPin()
        {
            using var app = StudentForm();
            app.Do("type " + First(app, "entry") + " 01212345678");
            app.Do("pick " + First(app, "picker") + " Vodafone");
            app.Tap("دفع الآن");

            Assert.Contains("يوجد خطا في عملية الدفع", app.Screen);
            Assert.Empty(LmsHost.Store.Payments);
        }

        [Fact]
        public void ASeededPromoCodeChangesTheOfferAndAnUnknownOneIsInvalid()
        {
            using var app = StudentForm();
            app.Tap("إستخدم البروموكود");
            app.Do("type " + First(app, "entry") + " NOPE");
            TapInPopup(app, "إستخدم البروموكود");
            Assert.Contains("هذا البرموكود غير صالح للإسنخدام", app.Screen);

            app.Do("type " + First(app, "entry") + " evvo50");
            TapInPopup(app, "إستخدم البروموكود");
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
            app.Do("type " + First(app, "entry") + " 01012345678");
            app.Do("pick " + First(app, "picker") + " Vodafone");
            app.Tap("فوري");
            Assert.Contains("FawrySubscriptionPage", app.Page);

            Payment order = LmsHost.Store.Payments.Single();
            var web = (WebView)app.Host.LastScreen.Elements.First(e => e.Kind == "web").Target;
            string html = ((HtmlWebViewSource)web.Source).Html;
            string signature = Sha256(ApiConstants.FawryMerchantCode + order.Id + ApiConstants.FawryReturnUrl + "101" + "50.00" + ApiConstants.FawrySecurityKey);
            Assert.Contains("merchantCode: '" + ApiConstants.FawryMerchantCode + "'", html);
            Assert.Contains("merchantRefNum: '" + order.Id + "'", html);
            Assert.Contains("signature: '" + signature + "'", html);

            // The page's back button reports code -1 through the URL it navigates to.
            app.Host.MainLoop.Invoke(() => web.SendNavigating(new WebNavigatingEventArgs(WebNavigationEvent.NewPage, web.Source,
                "https://evvotix.example/" + System.Uri.EscapeDataString("{\"code\":\"-1\"}"))));
            app.Do("show");

            Assert.Contains(Form, app.Page);
            Assert.False(order.Paid);
            Assert.False(LmsHost.Store.IsSubscribed(Student.UserId, "MATH_4_1"));
        }

        [Fact]
        public void APaymentMarkedPaidActivatesTheSubscriptionWithTheSamePin()
        {
            using var app = StudentForm();
            Payment payment = PayByCarrier(app);
            Assert.True(LmsHost.Store.MarkPaid(payment.Id));

            ConfirmPin(app, payment.Pin);
            Assert.Contains("تم الإشتراك بنجاح وخصم50 جنيه من رصيدك", app.Screen);
            app.Do("answer حسنًا");

            Assert.Contains("StudentHomeTabPage", app.Page);
            Assert.True(LmsHost.Store.IsSubscribed(Student.UserId, "MATH_4_1"));
            Assert.False(LmsHost.Store.IsSubscribed(Student.UserId, "MATH_5_1"));
            Assert.True(Student.Subscribed);

            // The locked object's way in (its popup comes with the learning issue).
            OpenForm(app, 4, Student.UserId);
            Assert.Contains("انت بالفعل مشترك", app.Screen);
        }

        [Fact]
        public void AParentSubscribesAChildWithTheChildProfilesParameters()
        {
            using var app = AppSession.SignedIn(ParentEmail);
            string childId = Student.UserId;

            // What the child profile's subscribe button sends (its page comes with the parent issue).
            OpenForm(app, 4, childId);
            Assert.Contains(Form, app.Page);
            Payment payment = PayByCarrier(app, "01112345678", "Etisalat");
            Assert.Equal(childId, payment.UserId);
            LmsHost.Store.MarkPaid(payment.Id);
            ConfirmPin(app, payment.Pin);
            app.Do("answer حسنًا");

            Assert.Contains("ParentHomeTabPage", app.Page);
            Assert.True(LmsHost.Store.IsSubscribed(childId, "SCI_4_2"));
            Assert.False(LmsHost.Store.Users.First(u => u.Email == ParentEmail).Subscribed);
        }

        /// <summary>
        /// Opens the form as its entry points do: route SubscribtionFormPage with GradeId, UserId
        /// and PaymentProduct "EvvoTix".
        /// </summary>
        private static void OpenForm(AppSession app, int grade, string userId)
        {
            app.Host.MainLoop.Invoke(() =>
            {
                var navigation = PrismApplicationBase.Current.Container.Resolve<INavigationService>();
                var parameters = new NavigationParameters();
                parameters.Add("GradeId", grade);
                parameters.Add("UserId", userId);
                parameters.Add("PaymentProduct", "EvvoTix");
                navigation.NavigateAsync(Form, parameters);
            });
            app.Do("show");
        }

        private static string Sha256(string text)
        {
            byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(text));
            return string.Concat(hash.Select(b => b.ToString("x2")));
        }
    }
}
