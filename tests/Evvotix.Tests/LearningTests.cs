using System.Linq;
using LmsServer;
using Xunit;

namespace Evvotix.Tests
{
    /// <summary>
    /// The student's learning (issue 7): home, subject choice, subject index, a lesson's learning
    /// objects, their pages and the premium lock, as the demo student (grade 4) uses them.
    /// </summary>
    public class LearningTests
    {
        private const string Student = "student@demo.example";
        private const string StudentId = "a1000000-0000-4000-8000-000000000001";

        /// <summary>Taps the element of this kind (tap, item, link, button) whose text holds the text; the n-th if several.</summary>
        private static void TapOn(AppSession app, string kind, string text, int nth = 1)
        {
            var element = app.Host.LastScreen.Elements
                .Where(e => e.Number > 0 && e.Kind == kind && e.Text != null && e.Text.Contains(text))
                .Skip(nth - 1).FirstOrDefault();
            Assert.True(element != null, $"no {kind} with \"{text}\" on:\n{app.Screen}");
            app.Do("tap " + element.Number);
        }

        /// <summary>The student's points in the subject, as the subject index shows them (after "\").</summary>
        private static string IndexPoints(AppSession app)
        {
            var elements = app.Host.LastScreen.Elements.ToList();
            int slash = elements.FindIndex(e => e.Kind == "label" && e.Text == "\\");
            Assert.True(slash >= 0, app.Screen);
            return elements[slash + 1].Text;
        }

        private static AppSession OpenLesson(string subject, string lesson, int nth = 1)
        {
            var app = AppSession.SignedIn(Student);
            TapOn(app, "tap", subject + " | الفصل الدراسى الأول");
            Assert.Contains("SubjectIndexPage", app.Page);
            TapOn(app, "tap", lesson, nth);
            Assert.Contains("StudentLOActivityPage", app.Page);
            return app;
        }

        private static bool Recorded(int loId)
        {
            return LmsHost.Store.LOActivities.Any(a => a.UserId == StudentId && a.LOId == loId);
        }

        [Fact]
        public void TheHomeShowsTheSubjectsOfTheTermAndTheRecentLessonsAndTheTermSwitchChangesTheList()
        {
            using var app = AppSession.SignedIn(Student);

            Assert.Contains("StudentHomePageRefac", app.Page);
            Assert.Contains("أحمد محمد علي", app.Screen);
            Assert.Contains("الرياضيات | الفصل الدراسى الأول", app.Screen);
            Assert.Contains("العلوم | الفصل الدراسى الأول", app.Screen);
            Assert.Contains("العلوم - الوحدة 1 - الدرس 2 | 11.6%", app.Screen);
            Assert.Contains("الرياضيات - الوحدة 1 - الدرس 1 | 23.3%", app.Screen);

            app.Tap("ترم تاني");
            Assert.Contains("الرياضيات | الفصل الدراسى الثانى", app.Screen);
            Assert.DoesNotContain("الفصل الدراسى الأول", app.Screen);

            app.Tap("ترم اول");
            Assert.Contains("العلوم | الفصل الدراسى الأول", app.Screen);
            Assert.DoesNotContain("الفصل الدراسى الثانى", app.Screen);
        }

        [Fact]
        public void AddingOneSubjectAndRemovingAnotherChangesTheHomeList()
        {
            using var app = AppSession.SignedIn(Student);

            app.Tap("إضافة مادة");
            Assert.Contains("SubjectAddationPage", app.Page);
            Assert.Contains("button: تحديث (disabled)", app.Screen);
            TapOn(app, "tap", "اللغة العربية");
            TapOn(app, "tap", "العلوم");
            app.Tap("تحديث");
            Assert.Contains("تم الاضافة بنجاح", app.Screen);
            app.Do("answer حسنا");

            Assert.Contains("StudentHomePageRefac", app.Page);
            Assert.Contains("اللغة العربية | الفصل الدراسى الأول", app.Screen);
            Assert.Contains("الرياضيات | الفصل الدراسى الأول", app.Screen);
            Assert.DoesNotContain("العلوم | الفصل", app.Screen);
        }

        [Fact]
        public void TheIndexOpensALessonWhoseObjectsTheTypeFilterNarrows()
        {
            using var app = OpenLesson("الرياضيات", "- الدرس 2");

            Assert.Contains("الرياضيات - الوحدة 1 - الدرس 2", app.Screen);
            Assert.Contains("CollectionView, 7 items", app.Screen);

            TapOn(app, "item", "قصة");
            Assert.Contains("CollectionView, 1 item\n", app.Screen);
            Assert.Contains("قصة: الرياضيات 1.2", app.Screen);
            Assert.DoesNotContain("فيديو: الرياضيات 1.2", app.Screen);

            TapOn(app, "item", "الكل");
            Assert.Contains("CollectionView, 7 items", app.Screen);
        }

        [Fact]
        public void FinishingAVideoAndAnExerciseRecordsThemAndTheLessonSubjectAndHomeFiguresRise()
        {
            using var app = AppSession.SignedIn(Student);
            TapOn(app, "tap", "الرياضيات | الفصل الدراسى الأول");
            Assert.Equal("10", IndexPoints(app));
            TapOn(app, "tap", "- الدرس 1");
            Assert.Contains("التقدم في الدرس: 23", app.Screen);

            TapOn(app, "tap", "فيديو: الرياضيات 1.1");
            Assert.Contains("LOVideoPage", app.Page);
            Assert.Contains("web: <html lang=\"ar\" dir=\"rtl\"><head><meta charset=\"utf-8\"><title>فيديو: الرياضيات 1.1", app.Screen);
            TapOn(app, "link", "انتهى الفيديو");
            Assert.Contains(LmsHost.Store.LOActivities, a => a.LOId == 5002 && a.Status == 2 && a.StudentPoints == 10);
            app.Do("back");
            Assert.Contains("التقدم في الدرس: 47", app.Screen);

            TapOn(app, "tap", "تدريب: الرياضيات 1.1");
            Assert.Contains("LOExercisePage", app.Page);
            TapOn(app, "link", "حللت نصف التدريب");
            Assert.Contains("LOExercisePage", app.Page);
            TapOn(app, "link", "أنهيت التدريب");
            Assert.Contains("StudentLOActivityPage", app.Page);
            Assert.Contains("التقدم في الدرس: 70", app.Screen);
            Assert.Contains(LmsHost.Store.LOActivities, a => a.LOId == 5004 && a.Status == 2);

            app.Do("back");
            Assert.Equal("30", IndexPoints(app));
            app.Do("back");
            Assert.Contains("الرياضيات - الوحدة 1 - الدرس 1 | 69.8%", app.Screen);
        }

        [Fact]
        public void LandscapePortraitAndReadOnlyObjectsOpenTheirPagesAndOnlyTheReadOnlyOneRecordsNothing()
        {
            using var app = OpenLesson("الرياضيات", "- الدرس 2");

            TapOn(app, "tap", "نشاط تفاعلي: الرياضيات 1.2");
            Assert.Contains("LOLandScapePage", app.Page);
            Assert.Contains("<title>نشاط تفاعلي: الرياضيات 1.2", app.Screen);
            TapOn(app, "link", "أنهيت الدرس");
            Assert.Contains(LmsHost.Store.LOActivities, a => a.LOId == 5901 && a.Status == 2);
            app.Tap("close.png");
            Assert.Contains("التقدم في الدرس: 16", app.Screen);

            TapOn(app, "tap", "قصة: الرياضيات 1.2");
            Assert.Contains("LOPortraitPage", app.Page);
            Assert.Contains("<title>قصة: الرياضيات 1.2", app.Screen);
            app.Tap("close.png");

            TapOn(app, "tap", "ملخص: الرياضيات 1.2");
            Assert.Contains("InActivePortraitPage", app.Page);
            Assert.Contains("<title>ملخص: الرياضيات 1.2", app.Screen);
            Assert.DoesNotContain("link:", app.Screen);
            app.Tap("close.png");
            Assert.False(Recorded(5010));
            Assert.True(Recorded(5902));
        }

        [Fact]
        public void APremiumObjectOfAnUnsubscribedSubjectShowsTheLockAndDoesNotOpenWhileAFreeOneOpens()
        {
            using var app = OpenLesson("الرياضيات", "- الدرس 1", nth: 2);
            Assert.Contains("الرياضيات - الوحدة 2 - الدرس 1", app.Screen);

            TapOn(app, "tap", "تدريب: الرياضيات 2.1");
            Assert.Contains("popup LockedLOPopup", app.Screen);
            Assert.Contains("لعرض العناصر المميزة اشترك الان", app.Screen);
            Assert.Contains("StudentLOActivityPage", app.Page);
            Assert.False(Recorded(5014));

            app.Tap("لاحقا");
            Assert.DoesNotContain("LockedLOPopup", app.Screen);
            TapOn(app, "tap", "فيديو: الرياضيات 2.1");
            Assert.Contains("LOVideoPage", app.Page);
            Assert.True(Recorded(5012));
        }

        [Fact]
        public void ForASubscribedStudentThePremiumObjectOpens()
        {
            using var app = OpenLesson("الرياضيات", "- الدرس 1", nth: 2);
            TapOn(app, "tap", "تدريب: الرياضيات 2.1");
            TapOn(app, "button", "اشترك الان");
            // Only the test's own call pays; the same PIN then subscribes the grade and goes home.
            Payment payment = SubscriptionTests.PayByCarrier(app);
            LmsHost.Store.MarkPaid(payment.Id);
            SubscriptionTests.ConfirmPin(app, payment.Pin);
            app.Do("answer حسنًا");
            TapOn(app, "tap", "الرياضيات | الفصل الدراسى الأول");
            TapOn(app, "tap", "- الدرس 1", 2);

            TapOn(app, "tap", "تدريب: الرياضيات 2.1");
            Assert.DoesNotContain("LockedLOPopup", app.Screen);
            Assert.Contains("LOExercisePage", app.Page);
            Assert.True(Recorded(5014));
        }

        [Fact]
        public void PassingAPointsStepBringsTheNewRewardPopupOnceOnTheWayHome()
        {
            using var app = OpenLesson("الرياضيات", "- الدرس 1");
            TapOn(app, "tap", "فيديو: الرياضيات 1.1");
            TapOn(app, "link", "انتهى الفيديو");
            app.Do("back");
            app.Do("back");
            app.Do("back");

            Assert.Contains("StudentHomePageRefac", app.Page);
            Assert.Contains("popup TransparentPopup", app.Screen);
            Assert.Contains(LmsHost.Store.Rewards, r => r.UserId == StudentId && r.Title == "جمعت 25 درجة" && !r.IsNew);

            app.Tap("tap closes the popup");
            TapOn(app, "tap", "العلوم | الفصل الدراسى الأول");
            app.Do("back");
            Assert.DoesNotContain("TransparentPopup", app.Screen);
        }
    
        [Fact]
        public void TheLessonQuizIsScoredByTheServerAndItsResultShownWhenItIsSubmitted()
        {
            using var app = OpenLesson("الرياضيات", "- الدرس 1");
            TapOn(app, "tap", "اختبار: الرياضيات 1.1");
            Assert.Contains("QuizFormPage", app.Page);
            Assert.Contains("كم يساوي 2 + 3؟", app.Screen);
            Assert.Contains("تلميح: اجمع العددين", app.Screen);

            TapOn(app, "item", "| 5");
            app.Tap("تحقق من الإجابة");
            app.Tap("السؤال التالي");
            Assert.Contains("كم يساوي 3 + 4؟", app.Screen);
            TapOn(app, "item", "| 8");
            app.Tap("تحقق من الإجابة");
            app.Tap("السؤال التالي");
            TapOn(app, "item", "| 9");
            app.Tap("تحقق من الإجابة");
            app.Tap("إنهاء الاختبار");

            Assert.Contains("StudentLOActivityPage", app.Page);
            Assert.Contains("popup GeneralConfirmationPopup", app.Screen);
            Assert.Contains("نتيجة الاختبار", app.Screen);
            Assert.Contains("label: 2 / 3", app.Screen);
            Assert.Contains(LmsHost.Store.QuizAttempts, q => q.UserId == StudentId && q.LOId == 5003 && q.Submitted && q.Score == 2);
            // A quiz's points are its right answers, on the page as on the server: (10 + 2) of 43.
            Assert.Contains("التقدم في الدرس: 28 %", app.Screen);
            Assert.Contains(LmsHost.Store.LOActivities, a => a.LOId == 5003 && a.StudentPoints == 2);
        }

        [Fact]
        public void LeavingAQuizMidwayAsksFirstAndTheExplanationOpensFromAQuestion()
        {
            using var app = OpenLesson("الرياضيات", "- الدرس 1");
            TapOn(app, "tap", "اختبار: الرياضيات 1.1");

            app.Tap("شرح الدرس");
            Assert.Contains("InActivePortraitPage", app.Page);
            Assert.Contains("<title>شرح: الرياضيات 1.1", app.Screen);
            app.Do("back");
            Assert.Contains("QuizFormPage", app.Page);

            app.Do("back");
            Assert.Contains("في حالة الخروج لا يمكنك متابعة هذا الامتحان لاحقًا", app.Screen);
            app.Tap("بقاء");
            Assert.Contains("QuizFormPage", app.Page);
            Assert.DoesNotContain("GeneralConfirmationPopup", app.Screen);

            app.Do("back");
            TapOn(app, "tap", "خروج");
            Assert.Contains("StudentLOActivityPage", app.Page);
            Assert.DoesNotContain(LmsHost.Store.QuizAttempts, q => q.Submitted);
        }
    
        private const string NewStudent = "fresh.student@demo.example";

        /// <summary>Types into the entry whose placeholder (or text) holds the given text.</summary>
        private static void TypeInto(AppSession app, string placeholder, string text)
        {
            var entry = app.Host.LastScreen.Elements.FirstOrDefault(e => e.Number > 0 && e.Kind == "entry" && e.Text.Contains(placeholder));
            Assert.True(entry != null, $"no entry \"{placeholder}\" on:\n{app.Screen}");
            app.Do("type " + entry.Number + " " + text);
        }

        private static void OpenReport(AppSession app, string menuItem)
        {
            app.Tap("statistics.png");
            Assert.Contains("popup SideMenuPopUpPage", app.Screen);
            TapOn(app, "tap", menuItem);
            if (app.Screen.Contains("popup SideMenuPopUpPage"))
            {
                app.Tap("tap closes the popup");
            }
        }

        [Fact]
        public void AfterEarningPointsThePrizesPageShowsThemAndTheProgress()
        {
            using var app = OpenLesson("الرياضيات", "- الدرس 1");
            TapOn(app, "tap", "فيديو: الرياضيات 1.1");
            TapOn(app, "link", "انتهى الفيديو");
            app.Do("back");
            app.Do("back");
            app.Do("back");
            app.Tap("tap closes the popup");

            app.Tap("prizes.png");
            Assert.Contains("PrizesPage", app.Page);
            Assert.Contains("label: مجموع النقاط\n[14] label: 25\n", app.Screen);
            Assert.Contains("label: 536\n", app.Screen);
            Assert.Contains("label: الرياضيات", app.Screen);
            Assert.Contains("label: العلوم", app.Screen);
        }

        [Fact]
        public void TheFourReportsShowWhatTheStudentsActivitiesGive()
        {
            using var app = OpenLesson("الرياضيات", "- الدرس 1");
            TapOn(app, "tap", "فيديو: الرياضيات 1.1");
            TapOn(app, "link", "انتهى الفيديو");
            app.Do("back");
            app.Do("back");
            app.Do("back");
            app.Tap("tap closes the popup");

            OpenReport(app, "جدول الاستخدام");
            Assert.Contains("StudentProgressCalendarPage", app.Page);
            Assert.Contains("آخر يوم لاستخدام التطبيق", app.Screen);
            Assert.Contains("أطول مدة 00:05:00", app.Screen);
            Assert.Contains("CollectionView, 28 items", app.Screen);
            Assert.Equal(System.DateTime.Today.ToString("dd"), app.Host.LastScreen.Elements.Last(e => e.Kind == "item").Text);

            app.Tap("الانشطة الاخيرة");
            Assert.Contains("StudentProgressTimelinePage", app.Page);
            Assert.Contains("CollectionView, 3 items", app.Screen);
            Assert.Matches("item: [^\\n]*فيديو: الرياضيات 1.1 \\| الرياضيات - الوحدة 1 - الدرس 1 \\| الرياضيات", app.Screen);
            app.Do("back");

            OpenReport(app, "مستوى تقدمي في موادي");
            Assert.Contains("StudentSubjectProgressReportPage", app.Page);
            Assert.Contains("item: الرياضيات | ترم 1 | 10", app.Screen);
            Assert.Contains("item: العلوم | ترم 1 | 3", app.Screen);
            app.Do("back");

            OpenReport(app, "مستوى تقدمي في دروسي");
            Assert.Contains("SubjectProgressPage", app.Page);
            Assert.Contains("الرياضيات - الوحدة 1 - الدرس 1 46.5%", app.Screen);
            Assert.Contains("192\\20 درجة", app.Screen);
            TapOn(app, "item", "العلوم");
            Assert.Contains("العلوم - الوحدة 1 - الدرس 2 11.6%", app.Screen);
        }

        [Fact]
        public void ForANewStudentTheReportsAreEmpty()
        {
            using var app = AppSession.SignedIn(NewStudent);

            OpenReport(app, "جدول الاستخدام");
            Assert.DoesNotContain("آخر يوم لاستخدام التطبيق", app.Screen);
            Assert.DoesNotContain("أطول مدة", app.Screen);
            app.Do("back");

            OpenReport(app, "الانشطة الاخيرة");
            Assert.Contains("لا توجد أنشطة بعد", app.Screen);
            app.Do("back");

            OpenReport(app, "مستوى تقدمي في موادي");
            Assert.Contains("item: الرياضيات | ترم 1 | 0", app.Screen);
            app.Do("back");

            OpenReport(app, "مستوى تقدمي في دروسي");
            TapOn(app, "item", "الرياضيات");
            Assert.Contains("الرياضيات - الوحدة 1 - الدرس 1 0%", app.Screen);
            Assert.Contains("192\\0 درجة", app.Screen);
        }

        [Fact]
        public void AJoySchoolAccountIsCheckedFieldByFieldCreatedAndThenShown()
        {
            using var app = AppSession.SignedIn(Student);

            app.Tap("جوي سكول");
            Assert.Contains("popup JoySchoolInputForm", app.Screen);
            TapOn(app, "tap", "تأكيد");
            Assert.Contains("من فضلك قم بإدخال البريد الإلكتروني", app.Screen);
            Assert.Contains("من فضلك قم بإدخال الاسم", app.Screen);
            Assert.Contains("من فضلك قم بإدخال كلمة المرور", app.Screen);
            Assert.Empty(LmsHost.Store.JoyAccounts);

            TypeInto(app, "البريد الإلكتروني", "mona@mail.example");
            TypeInto(app, "الاسم بالكامل", "منى حسن");
            TypeInto(app, "كلمة المرور", "joy-pass");
            TapOn(app, "tap", "تأكيد");
            Assert.DoesNotContain("JoySchoolInputForm", app.Screen);
            Assert.Contains(LmsHost.Store.JoyAccounts, a => a.UserId == StudentId && a.Email == "mona@mail.example" && a.ParentName == "منى حسن");
            // Without a Joy School subscription the app goes on to the subscription form.
            Assert.Contains("SubscribtionFormPage", app.Page);
            app.Do("back");

            app.Tap("جوي سكول");
            Assert.Contains("entry: \"mona@mail.example\" (البريد الإلكتروني) (disabled)", app.Screen);
            Assert.Contains("entry: \"منى حسن\" (الاسم بالكامل) (disabled)", app.Screen);
            Assert.DoesNotContain("تأكيد", app.Screen);
        }

        [Fact]
        public void AJoySchoolEmailThatHasAnAccountIsRefused()
        {
            using var app = AppSession.SignedIn(Student);
            LmsHost.Store.JoyAccounts.Add(new JoyAccount { UserId = "someone-else", Email = "mona@mail.example", Password = "x", ParentName = "x" });

            app.Tap("جوي سكول");
            TypeInto(app, "البريد الإلكتروني", "mona@mail.example");
            TypeInto(app, "الاسم بالكامل", "منى حسن");
            TypeInto(app, "كلمة المرور", "joy-pass");
            TapOn(app, "tap", "تأكيد");

            Assert.Contains("the e-mail has an account", app.Screen);
            Assert.DoesNotContain(LmsHost.Store.JoyAccounts, a => a.UserId == StudentId);
        }
    }
}
