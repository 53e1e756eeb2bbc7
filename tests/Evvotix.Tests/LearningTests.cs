/*
 * Drives the app end to end as the demo student through `AppSession`: it signs in, taps elements
 * by their text, and asserts on the rendered page name and screen dump. It then checks what the
 * server stored in the static `LmsHost.Store`. The helpers open a subject's index and a lesson,
 * read the points the index shows, and look up recorded activities by learning-object id. Some
 * tests change the store directly: they remove and re-add a subject, or add a Joy School account,
 * to steer the server's answer. Other assertions rely on the seeded figures: 10 math points out of
 * 43 in lesson 1, and 15 points in all.
 */
using System.Linq;
using LmsServer;
using Xunit;

namespace Evvotix.Tests
{
    /// <summary>
    /// The student's learning: home, subject choice, subject index, a lesson's learning
    /// objects, their pages and the premium lock, as the demo student (grade 4) uses them.
    /// </summary>
    public class LearningTests
    {
        /// <summary>
        /// Sign-in name of the seeded grade 4 student that most tests use.
        /// </summary>
        private const string Student = "student@demo.example";
        /// <summary>
        /// `Recorded` and the Joy School assertions compare store rows against this id, so it has
        /// to be the signed-in student's user id in the seed.
        /// </summary>
        private const string StudentId = "a1000000-0000-4000-8000-000000000001";

        /// <summary>The student's points in the subject, as the subject index shows them (after "\").</summary>
        private static string IndexPoints(AppSession app)
        {
            // The label holding a single backslash separates the subject's total from the
            // student's points, so the element right after it carries the points. If the label is
            // last in the list, indexing past it throws.
            var elements = app.Host.LastScreen.Elements.ToList();
            // `FindIndex` gives -1 when no such label exists. The assertion then fails and prints
            // the whole screen as its message.
            int slash = elements.FindIndex(e => e.Kind == "label" && e.Text == "\\");
            Assert.True(slash >= 0, app.Screen);
            return elements[slash + 1].Text;
        }

        /// <summary>
        /// Signs in, opens the first-term page of the given subject, then taps the lesson title.
        /// `nth` chooses among equal titles: "- الدرس 1" names lesson 1 of both unit 1 and unit 2,
        /// and nth 2 opens the unit 2 one. Callers own the returned session and dispose it.
        /// </summary>
        private static AppSession OpenLesson(string subject, string lesson, int nth = 1)
        {
            var app = AppSession.SignedIn(Student);
            app.Tap(subject + " | الفصل الدراسى الأول", "tap");
            Assert.Contains("SubjectIndexPage", app.Page);
            app.Tap(lesson, "tap", nth);
            Assert.Contains("StudentLOActivityPage", app.Page);
            return app;
        }

        /// <summary>
        /// True when the store holds any activity row of the demo student for that learning object,
        /// whatever its status or points.
        /// </summary>
        private static bool Recorded(int loId)
        {
            return LmsHost.Store.LOActivities.Any(a => a.UserId == StudentId && a.LOId == loId);
        }

        [Fact]
        public void TheHomeShowsTheSubjectsOfTheTermAndTheRecentLessonsAndTheTermSwitchChangesTheList()
        {
            using var app = AppSession.SignedIn(Student);

            // The home page lists the first term's subjects and the recent lessons with their
            // progress. 23.3% is the seeded 10 points out of 43 in math lesson 1.
            Assert.Contains("StudentHomePageRefac", app.Page);
            Assert.Contains("أحمد محمد علي", app.Screen);
            Assert.Contains("الرياضيات | الفصل الدراسى الأول", app.Screen);
            Assert.Contains("العلوم | الفصل الدراسى الأول", app.Screen);
            Assert.Contains("العلوم - الوحدة 1 - الدرس 2 | 11.6%", app.Screen);
            Assert.Contains("الرياضيات - الوحدة 1 - الدرس 1 | 23.3%", app.Screen);

            // The term switch replaces the list: after it, no first-term entry may remain, and
            // switching back removes every second-term one.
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
            // The save button stays disabled until the selection changes. The following taps
            // select Arabic and deselect science, which was already chosen.
            Assert.Contains("button: تحديث (disabled)", app.Screen);
            app.Tap("اللغة العربية", "tap");
            app.Tap("العلوم", "tap");

            // Withdrawn from the grade meanwhile: the server refuses the save, and the page says so.
            var arabic = LmsHost.Store.Subjects.First(s => s.SubjectName == "اللغة العربية" && s.Grade == 4 && s.Term == 1);
            // Removing Arabic from the store makes the server reject the save. The error alert
            // must be dismissed before the subject is put back.
            LmsHost.Store.Subjects.Remove(arabic);
            app.Tap("تحديث");
            Assert.Contains("خطا في الاضافة", app.Screen);
            app.Do("answer حسنا");
            LmsHost.Store.Subjects.Add(arabic);

            // The selection survives the failed save, so a second save without re-tapping
            // succeeds. Home then shows Arabic and math but no science.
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
            // The lesson starts with all 7 objects. Choosing one type shows only that type, and
            // the "all" item restores the full list.
            Assert.Contains("CollectionView, 7 items", app.Screen);

            app.Tap("قصة", "item");
            // The trailing newline keeps "1 item" from also matching a longer count.
            Assert.Contains("CollectionView, 1 item\n", app.Screen);
            Assert.Contains("قصة: الرياضيات 1.2", app.Screen);
            Assert.DoesNotContain("فيديو: الرياضيات 1.2", app.Screen);

            app.Tap("الكل", "item");
            Assert.Contains("CollectionView, 7 items", app.Screen);
        }

        [Fact]
        public void FinishingAVideoAndAnExerciseRecordsThemAndTheLessonSubjectAndHomeFiguresRise()
        {
            using var app = AppSession.SignedIn(Student);
            app.Tap("الرياضيات | الفصل الدراسى الأول", "tap");
            // Seeded math points are 10. In lesson 1 that is 10 of 43, shown rounded as 23.
            Assert.Equal("10", IndexPoints(app));
            app.Tap("- الدرس 1", "tap");
            Assert.Contains("التقدم في الدرس: 23", app.Screen);

            app.Tap("فيديو: الرياضيات 1.1", "tap");
            Assert.Contains("LOVideoPage", app.Page);
            Assert.Contains("web: <html lang=\"ar\" dir=\"rtl\"><head><meta charset=\"utf-8\"><title>فيديو: الرياضيات 1.1", app.Screen);
            // Finishing the video stores status 2 with 10 points. The lesson then shows 20 of 43,
            // 46.5%, rounded up to 47.
            app.Tap("انتهى الفيديو", "link");
            Assert.Contains(LmsHost.Store.LOActivities, a => a.LOId == 5002 && a.Status == 2 && a.StudentPoints == 10);
            app.Do("back");
            Assert.Contains("التقدم في الدرس: 47", app.Screen);

            app.Tap("تدريب: الرياضيات 1.1", "tap");
            Assert.Contains("LOExercisePage", app.Page);
            // Half the exercise keeps the exercise page open. Finishing it returns to the lesson
            // at 30 of 43, 69.77%, shown as 70.
            app.Tap("حللت نصف التدريب", "link");
            Assert.Contains("LOExercisePage", app.Page);
            app.Tap("أنهيت التدريب", "link");
            Assert.Contains("StudentLOActivityPage", app.Page);
            Assert.Contains("التقدم في الدرس: 70", app.Screen);
            Assert.Contains(LmsHost.Store.LOActivities, a => a.LOId == 5004 && a.Status == 2);

            app.Do("back");
            // The index adds up 10 seeded points, 10 from the video and 10 from the exercise.
            Assert.Equal("30", IndexPoints(app));
            app.Do("back");
            // Home shows the same 30 of 43 with one decimal, 69.8%.
            Assert.Contains("الرياضيات - الوحدة 1 - الدرس 1 | 69.8%", app.Screen);

            // Passing 25 points brings the new reward's popup once on the way home.
            Assert.Contains("popup TransparentPopup", app.Screen);
            // After the popup is closed, a round trip through another subject must not raise it
            // again, so it appears only once.
            app.Tap("tap closes the popup");
            app.Tap("العلوم | الفصل الدراسى الأول", "tap");
            app.Do("back");
            Assert.DoesNotContain("TransparentPopup", app.Screen);
        }

        [Fact]
        public void LandscapePortraitAndReadOnlyObjectsOpenTheirPagesAndOnlyTheReadOnlyOneRecordsNothing()
        {
            using var app = OpenLesson("الرياضيات", "- الدرس 2");

            // An interactive object opens the landscape page and, once finished, raises lesson 2's
            // progress to 16.
            app.Tap("نشاط تفاعلي: الرياضيات 1.2", "tap");
            Assert.Contains("LOLandScapePage", app.Page);
            Assert.Contains("<title>نشاط تفاعلي: الرياضيات 1.2", app.Screen);
            app.Tap("أنهيت الدرس", "link");
            Assert.Contains(LmsHost.Store.LOActivities, a => a.LOId == 5901 && a.Status == 2);
            app.Tap("close.png");
            Assert.Contains("التقدم في الدرس: 16", app.Screen);

            app.Tap("قصة: الرياضيات 1.2", "tap");
            Assert.Contains("LOPortraitPage", app.Page);
            Assert.Contains("<title>قصة: الرياضيات 1.2", app.Screen);
            app.Tap("close.png");

            app.Tap("ملخص: الرياضيات 1.2", "tap");
            // Summary objects open a page with no links. Opening it leaves no activity for 5010,
            // while merely opening the story recorded 5902.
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
            // Unit 2's lesson 1 belongs to a subject the student has not subscribed to, so its
            // premium exercise is locked.
            using var app = OpenLesson("الرياضيات", "- الدرس 1", nth: 2);
            Assert.Contains("الرياضيات - الوحدة 2 - الدرس 1", app.Screen);

            app.Tap("تدريب: الرياضيات 2.1", "tap");
            // The lock popup stays on the lesson page, and no activity is written for the locked
            // object.
            Assert.Contains("popup LockedLOPopup", app.Screen);
            Assert.Contains("لعرض العناصر المميزة اشترك الان", app.Screen);
            Assert.Contains("StudentLOActivityPage", app.Page);
            Assert.False(Recorded(5014));

            app.Tap("لاحقا");
            Assert.DoesNotContain("LockedLOPopup", app.Screen);
            app.Tap("فيديو: الرياضيات 2.1", "tap");
            Assert.Contains("LOVideoPage", app.Page);
            // The free video of the same lesson opens and is recorded right away.
            Assert.True(Recorded(5012));
        }

        [Fact]
        public void TheLessonQuizIsScoredByTheServerAndItsResultShownWhenItIsSubmitted()
        {
            using var app = OpenLesson("الرياضيات", "- الدرس 1");
            app.Tap("اختبار: الرياضيات 1.1", "tap");
            Assert.Contains("QuizFormPage", app.Page);
            Assert.Contains("كم يساوي 2 + 3؟", app.Screen);
            Assert.Contains("تلميح: اجمع العددين", app.Screen);

            // Each answer is selected, checked, then followed by "next" or "finish". The last step
            // is chosen by comparing the value with the final argument, so a value equal to it
            // earlier in the list would also end the quiz there.
            void Answer(params string[] choices)
            {
                foreach (var choice in choices)
                {
                    app.Tap(choice, "item");
                    app.Tap("تحقق من الإجابة");
                    app.Tap(choice == choices[^1] ? "إنهاء الاختبار" : "السؤال التالي");
                }
            }

            // Only the first choice is right: 2 of 3.
            Answer("| 5", "| 8", "| 9");
            Assert.Contains("StudentLOActivityPage", app.Page);
            Assert.Contains("popup GeneralConfirmationPopup", app.Screen);
            Assert.Contains("نتيجة الاختبار", app.Screen);
            Assert.Contains("label: 2 / 3", app.Screen);
            // A quiz's points are its right answers, on the page as on the server: (10 + 2) of 43.
            Assert.Contains("التقدم في الدرس: 28 %", app.Screen);
            Assert.Contains(LmsHost.Store.LOActivities, a => a.LOId == 5003 && a.StudentPoints == 2);

            // Taken again with no right answer: the lesson, its subject and the server keep the last result.
            app.Tap("حسناً");
            app.Tap("اختبار: الرياضيات 1.1", "tap");
            // A retake with no right answer replaces the previous result rather than keeping the
            // best. That gives 10 + 0 of 43, shown as 23, and the index falls back to 10.
            Answer("| 6", "| 8", "| 10");
            Assert.Contains("label: 0 / 3", app.Screen);
            app.Tap("حسناً");
            Assert.Contains("التقدم في الدرس: 23 %", app.Screen);
            app.Do("back");
            Assert.Equal("10", IndexPoints(app));
            app.Tap("- الدرس 1", "tap");
            Assert.Contains("التقدم في الدرس: 23 %", app.Screen);
        }

        [Fact]
        public void LeavingAQuizMidwayAsksFirstAndTheExplanationOpensFromAQuestion()
        {
            using var app = OpenLesson("الرياضيات", "- الدرس 1");
            app.Tap("اختبار: الرياضيات 1.1", "tap");

            // The explanation opens from inside a question. Coming back lands on the same quiz
            // page.
            app.Tap("شرح الدرس");
            Assert.Contains("InActivePortraitPage", app.Page);
            Assert.Contains("<title>شرح: الرياضيات 1.1", app.Screen);
            app.Do("back");
            Assert.Contains("QuizFormPage", app.Page);

            // Going back mid-quiz first asks for confirmation. Staying closes the popup, and
            // leaving returns to the lesson with no attempt marked submitted.
            app.Do("back");
            Assert.Contains("في حالة الخروج لا يمكنك متابعة هذا الامتحان لاحقًا", app.Screen);
            app.Tap("بقاء");
            Assert.Contains("QuizFormPage", app.Page);
            Assert.DoesNotContain("GeneralConfirmationPopup", app.Screen);

            app.Do("back");
            app.Tap("خروج", "tap");
            Assert.Contains("StudentLOActivityPage", app.Page);
            Assert.DoesNotContain(LmsHost.Store.QuizAttempts, q => q.Submitted);
        }
    
        /// <summary>
        /// A second seeded account with no activity, used to see the empty reports.
        /// </summary>
        private const string NewStudent = "fresh.student@demo.example";

        /// <summary>
        /// The statistics icon opens the side menu and the item opens a report. Some items leave
        /// the menu showing, so it is closed only when it is still on screen.
        /// </summary>
        private static void OpenReport(AppSession app, string menuItem)
        {
            app.Tap("statistics.png");
            Assert.Contains("popup SideMenuPopUpPage", app.Screen);
            app.Tap(menuItem, "tap");
            if (app.Screen.Contains("popup SideMenuPopUpPage"))
            {
                app.Tap("tap closes the popup");
            }
        }

        [Fact]
        public void AfterEarningPointsThePrizesPageShowsThemAndTheProgress()
        {
            // The seed's earlier activity: 10 points in mathematics, 5 in science.
            using var app = AppSession.SignedIn(Student);

            app.Tap("prizes.png");
            Assert.Contains("PrizesPage", app.Page);
            // The total is the seeded 10 math points plus 5 science points. Element 14 must be the
            // label straight after the total's caption.
            Assert.Contains("label: مجموع النقاط\n[14] label: 15\n", app.Screen);
            Assert.Contains("label: 536\n", app.Screen);
            Assert.Contains("label: الرياضيات", app.Screen);
            Assert.Contains("label: العلوم", app.Screen);
        }

        [Fact]
        public void TheFourReportsShowWhatTheStudentsActivitiesGive()
        {
            // The seed's earlier activity: two explanations, on 10 and 11 January.
            using var app = AppSession.SignedIn(Student);

            OpenReport(app, "جدول الاستخدام");
            Assert.Contains("StudentProgressCalendarPage", app.Page);
            Assert.Contains("آخر يوم لاستخدام التطبيق 11 يناير 2026", app.Screen);
            Assert.Contains("أطول مدة 00:05:00", app.Screen);
            // The usage calendar lists 28 day items, and its last item is today's day of the
            // month, two digits.
            Assert.Contains("CollectionView, 28 items", app.Screen);
            Assert.Equal(System.DateTime.Today.ToString("dd"), app.Host.LastScreen.Elements.Last(e => e.Kind == "item").Text);

            // The recent-activities report is reached from the calendar page itself, not through
            // the menu.
            app.Tap("الانشطة الاخيرة");
            Assert.Contains("StudentProgressTimelinePage", app.Page);
            Assert.Contains("CollectionView, 2 items", app.Screen);
            Assert.Matches("item: [^\\n]*شرح: الرياضيات 1.1 \\| الرياضيات - الوحدة 1 - الدرس 1 \\| الرياضيات", app.Screen);
            // Shown again on the way back from another report, it lists them once.
            app.Tap("القائمة");
            app.Tap("جدول الاستخدام");
            app.Do("back");
            Assert.Contains("CollectionView, 2 items", app.Screen);
            app.Do("back");

            OpenReport(app, "مستوى تقدمي في موادي");
            Assert.Contains("StudentSubjectProgressReportPage", app.Page);
            // Math shows 10 of 192 points, 5.2%, rounded to 5. The same 192 and 10 appear in the
            // lessons report.
            Assert.Contains("item: الرياضيات | ترم 1 | 5 %", app.Screen);
            Assert.Contains("item: العلوم | ترم 1 | 3", app.Screen);
            app.Do("back");

            OpenReport(app, "مستوى تقدمي في دروسي");
            Assert.Contains("SubjectProgressPage", app.Page);
            Assert.Contains("الرياضيات - الوحدة 1 - الدرس 1 23.3%", app.Screen);
            Assert.Contains("192\\10 درجة", app.Screen);
            app.Tap("العلوم", "item");
            Assert.Contains("العلوم - الوحدة 1 - الدرس 2 11.6%", app.Screen);
        }

        [Fact]
        public void ForANewStudentTheReportsAreEmpty()
        {
            using var app = AppSession.SignedIn(NewStudent);

            // With no activity the calendar omits the last-use day and the longest session, and
            // the timeline shows its empty message.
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
            app.Tap("الرياضيات", "item");
            Assert.Contains("الرياضيات - الوحدة 1 - الدرس 1 0%", app.Screen);
            // A new student's math lesson is at 0%, with 0 of the same 192 points.
            Assert.Contains("192\\0 درجة", app.Screen);
        }

        [Fact]
        public void AJoySchoolAccountIsCheckedFieldByFieldCreatedAndThenShown()
        {
            // The extra argument makes the session keep the server requests that the test reads
            // from `ServerLog`.
            using var app = AppSession.SignedIn(Student, "--server-log");

            app.Tap("جوي سكول");
            Assert.Contains("popup JoySchoolInputForm", app.Screen);
            // Confirming an empty form gives one message per required field and creates no
            // account.
            app.Tap("تأكيد", "tap");
            Assert.Contains("من فضلك قم بإدخال البريد الإلكتروني", app.Screen);
            Assert.Contains("من فضلك قم بإدخال الاسم", app.Screen);
            Assert.Contains("من فضلك قم بإدخال كلمة المرور", app.Screen);
            Assert.Empty(LmsHost.Store.JoyAccounts);

            app.Type("البريد الإلكتروني", "mona@mail.example");
            app.Type("الاسم بالكامل", "منى حسن");
            app.Type("كلمة المرور", "joy-pass");
            app.Tap("تأكيد", "tap");
            // Once the form is filled, the popup closes and an account is stored for this student
            // with the typed email and name.
            Assert.DoesNotContain("JoySchoolInputForm", app.Screen);
            Assert.Contains(LmsHost.Store.JoyAccounts, a => a.UserId == StudentId && a.Email == "mona@mail.example" && a.ParentName == "منى حسن");
            Assert.Contains("POST LMS_CreateSelahJoyAccount", app.ServerLog);
            // Without a Joy School subscription the app goes on to the subscription form.
            Assert.Contains("SubscribtionFormPage", app.Page);
            app.Do("back");

            // Reopening shows the stored email and name as disabled entries, with no confirm
            // button.
            app.Tap("جوي سكول");
            Assert.Contains("entry: \"mona@mail.example\" (البريد الإلكتروني) (disabled)", app.Screen);
            Assert.Contains("entry: \"منى حسن\" (الاسم بالكامل) (disabled)", app.Screen);
            Assert.DoesNotContain("تأكيد", app.Screen);
        }

        [Fact]
        public void AJoySchoolEmailThatHasAnAccountIsRefused()
        {
            using var app = AppSession.SignedIn(Student);
            // Another user already holds this email. The server's refusal shows on screen, and no
            // account is created for the student.
            LmsHost.Store.JoyAccounts.Add(new JoyAccount { UserId = "someone-else", Email = "mona@mail.example", Password = "x", ParentName = "x" });

            app.Tap("جوي سكول");
            app.Type("البريد الإلكتروني", "mona@mail.example");
            app.Type("الاسم بالكامل", "منى حسن");
            app.Type("كلمة المرور", "joy-pass");
            app.Tap("تأكيد", "tap");

            Assert.Contains("the e-mail has an account", app.Screen);
            Assert.DoesNotContain(LmsHost.Store.JoyAccounts, a => a.UserId == StudentId);
        }
    }
}
