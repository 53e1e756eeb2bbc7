/*
 * Drives teacher and student sessions through the classes area. Many tests call StartServer before
 * signing in, so the sessions use a server the test holds. The test can then read that server's
 * LmsStore and even change it between taps, for example making a class inactive or closing a quiz.
 * Several tests chain sessions one after another: a teacher creates an item, a student acts on it,
 * and a teacher checks the outcome. The held store carries state across these sessions. The
 * helpers at the end wrap sign-in, class search by code, quiz answers, month names and screen line
 * counts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using LmsServer;
using Microsoft.AspNetCore.Builder;
using Xunit;

namespace Evvotix.Tests
{
    /// <summary>
    /// The classes area: the teacher's subjects, plan, classes and their students; the student's
    /// classes, class quizzes and assignments.
    /// </summary>
    public class ClassesTests
    {
        private const string Teacher = "teacher@demo.example";
        private const string Student = "student@demo.example";
        /// <summary>
        /// Seed id of the student, used with MathClass to check class membership and activity rows
        /// in the store.
        /// </summary>
        private const string StudentId = "a1000000-0000-4000-8000-000000000001";
        /// <summary>
        /// Code of the seeded math class that the student belongs to.
        /// </summary>
        private const int MathClass = 482913;

        // ---- the teacher ----

        [Fact]
        public void TheTeacherAddsATaughtSubjectAndOpensItsGuideAndMonthlyPlan()
        {
            using var app = SignedIn(Teacher);
            app.Tap("المواد الدراسية");
            Assert.Contains("ViewSubjectsPage", app.Page);
            // Count counts the screen lines holding "tap: (Frame)", one per subject card: 2 for
            // the seed and 3 after one is added.
            Assert.Equal(2, Count(app, "tap: (Frame)"));

            app.Tap("إضافة مواد");
            // Picks the grade by its option text.
            app.Pick("اختر الصف الدراسي", "الصف الرابع الابتدائى");
            app.Tap("English الفصل الدراسى الأول");
            app.Tap("تحديث");
            Assert.Contains("تم التعديل بنجاح", app.Screen);
            // Two backs return from the add form to the refreshed subject list.
            app.Do("back");
            app.Do("back");
            Assert.Contains("ViewSubjectsPage", app.Page);
            Assert.Equal(3, Count(app, "tap: (Frame)"));

            // The first card opens the math subject, whose guide and plan are checked next.
            app.Tap("(Frame)");
            Assert.Contains("TeacherSubjectHomePage", app.Page);
            Assert.Contains("الرياضيات", app.Screen);
            app.Tap("الكتاب الإلكتروني");
            Assert.Contains("StaticContentPage", app.Page);
            Assert.Contains("teachers.html", app.Screen);
            app.Do("back");
            app.Tap("جدول المناهج الزمني");
            Assert.Contains("SubjectPlanTablePage", app.Page);
            Assert.Contains("شهر سبتمبر", app.Screen);
            Assert.Contains("الوحدة 1", app.Screen);
            Assert.Contains("الوحدة 2", app.Screen);
        }

        [Fact]
        public void ASubjectWithoutUnitsHasNoPlan()
        {
            // The store is changed before sign-in: the teacher gets a taught subject that has no
            // units.
            using var server = StartServer();
            var store = server.Store;
            store.TeacherSubjects.Add(new TeacherSubject { TeacherId = UserId(Teacher), SubjectId = "ARB_4_1" });

            using var app = SignedIn(Teacher);
            app.Tap("المواد الدراسية");
            // The third "tap" Frame is the added subject, after the two seeded cards.
            app.Tap("(Frame)", "tap", 3);
            Assert.Contains("اللغة العربية", app.Screen);
            app.Tap("جدول المناهج الزمني");
            Assert.Contains("المنهج الدراسي غير متاح الان", app.Screen);
            // With no units there are no month headings at all.
            Assert.DoesNotContain("شهر", app.Screen);
        }

        [Fact]
        public void ACreatedClassShowsItsCodeAndIsListedWithIt()
        {
            using var server = StartServer();
            var store = server.Store;

            using var app = SignedIn(Teacher);
            app.Tap("الفصول الدراسية");
            app.Tap("إضافة فصل");
            app.Type("اسم الفصل", "رياضيات رابعة ب");
            app.Type("تفاصيل الفصل", "فصل المساء");
            // The option passed as "1" is expected below to store MATH_4_1.
            app.Pick("اختر المادة الدراسية", "1");
            app.Tap("انشاء فصل");
            Assert.Contains("تم انشاء الفصل", app.Screen);

            // Single fails if the class name was stored twice.
            var created = store.Classes.Single(c => c.ClassName == "رياضيات رابعة ب");
            Assert.Equal("MATH_4_1", created.SubjectId);
            // The generated class id is shown as a label in the success dialog.
            Assert.Contains("label: " + created.ClassId, app.Screen);

            // Closes the dialog and returns to the class list.
            app.Tap("(remove.png)");
            Assert.Contains("ClassesPage", app.Page);
            // The list row shows the name, code and a student count of 0.
            Assert.Contains("رياضيات رابعة ب | كود الفصل | " + created.ClassId + " | عدد الطلاب | 0", app.Screen);

            // The same name again is refused.
            app.Tap("إضافة فصل");
            app.Type("اسم الفصل", "رياضيات رابعة ب");
            app.Type("تفاصيل الفصل", "مرة أخرى");
            app.Pick("اختر المادة الدراسية", "2");
            app.Tap("انشاء فصل");
            Assert.Contains("عفوا ... الفصل موجود بالفعل", app.Screen);
            // The refused duplicate left exactly one class with that name.
            Assert.Single(store.Classes, c => c.ClassName == "رياضيات رابعة ب");
        }

        [Fact]
        public void TheTeacherRenamesAClassThenDeactivatesItAndItLeavesTheList()
        {
            using var app = SignedIn(Teacher);
            app.Tap("الفصول الدراسية");
            // Opens the class details by the seeded class name.
            app.Tap("علوم رابعة أ");
            Assert.Contains("ViewClassDetailsPage", app.Page);
            app.Tap("تعديل بيانات الفصل");
            app.Type("اسم الفصل", "علوم رابعة ج");
            app.Tap("تعديل");
            Assert.Contains("تم تعديل بيانات الفصل بنجاح", app.Screen);
            app.Tap("حسناً");
            Assert.Contains("ViewClassDetailsPage", app.Page);
            Assert.Contains("علوم رابعة ج", app.Screen);

            // After the delete the class leaves the list under both the old and the new name,
            // while the other class stays.
            app.Tap("حذف");
            Assert.Contains("تم حذف الفصل", app.Screen);
            app.Tap("حسناً");
            Assert.Contains("ClassesPage", app.Page);
            Assert.DoesNotContain("علوم رابعة", app.Screen);
            Assert.Contains("رياضيات رابعة أ", app.Screen);
        }

        [Fact]
        public void AClassStudentsActivitiesStatisticsAndAnalyticsOpenFromTheClassDetails()
        {
            using var app = SignedIn(Teacher);
            app.Tap("الفصول الدراسية");
            app.Tap("رياضيات رابعة أ");
            // Opens the class's activities, which must list the seeded quiz and assignment.
            app.Tap("تفاصيل الإختبارات والواجبات");
            Assert.Contains("ViewClassActivityPage", app.Page);
            Assert.Contains("اختبار الدرس الأول", app.Screen);
            Assert.Contains("واجب تمارين الجمع", app.Screen);
            app.Do("back");

            app.Tap("عرض الطلاب المشتركين");
            Assert.Contains("ViewStudentsInsideClassPage", app.Page);
            app.Tap("أحمد محمد علي");
            Assert.Contains("ViewStudentDetailsInsideClassPage", app.Page);
            // The student's details show the seeded assignment as not done.
            Assert.Contains("لم يتم حل الواجب", app.Screen);
            app.Tap("مستوي التقدم في المادة");
            Assert.Contains("ViewStudentStatisticsInsideClassPage", app.Page);
            Assert.Contains("مستوي تقدمي في الرياضيات", app.Screen);
            Assert.Contains("الوحدة 2", app.Screen);

            // The class's code box: its students, a student's activities and subject reports.
            app.Do("back");
            // These backs, with the one above, return from the statistics page to the class list.
            app.Do("back");
            app.Do("back");
            app.Do("back");
            // The first Frame is the math class's code box.
            app.Tap("(Frame)");
            Assert.Contains("ClassStudentsPage", app.Page);
            app.Tap("أحمد محمد علي");
            Assert.Contains("ClassStudentDetailPage", app.Page);
            app.Tap("رياضيات رابعة أ");
            Assert.Contains("ClassStudentActivityPage", app.Page);
            Assert.Contains("اختبار الدرس الأول", app.Screen);
            app.Do("back");
            app.Tap("تقارير المواد");
            Assert.Contains("StudentClassAnalyticsPage", app.Page);
            Assert.Contains("الصف الرابع الابتدائى", app.Screen);
            // The kind "item" limits the tap to the analytics list row; tapping it shows that
            // subject's units and lessons.
            app.Tap("3% | العلوم", "item");
            Assert.Contains("الوحدة 1 | العلوم: الوحدة 1 | الدرس 1 | 0% | الدرس 2 | 12%", app.Screen);
            app.Tap("5% | الرياضيات", "item");
            Assert.Contains("الرياضيات: الوحدة 1 | الدرس 1 | 23%", app.Screen);

            // A student whose details did not come for want of network still opens his reports.
            app.Do("back");
            app.Do("back");
            // The network is off while the student is opened, so the details request fails; it is
            // back on before the reports are opened.
            app.Do("network off");
            app.Tap("أحمد محمد علي");
            app.Do("network on");
            app.Tap("تقارير المواد");
            Assert.Contains("StudentClassAnalyticsPage", app.Page);
        }

        [Fact]
        public void TheTeacherRemovesAStudentOnlyAfterConfirming()
        {
            using var server = StartServer();
            var store = server.Store;

            using var app = SignedIn(Teacher);
            app.Tap("الفصول الدراسية");
            app.Tap("(Frame)");
            Assert.Contains("ClassStudentsPage", app.Page);
            app.Tap("أحمد محمد علي");
            Assert.Contains("ClassStudentDetailPage", app.Page);
            // The student is in 1 class before the removal.
            Assert.Contains("عدد الفصول المشترك بها : 1", app.Screen);

            app.Tap("حذف الطالب");
            Assert.Contains("هل تريد حذف الطالب / الطالبة  أحمد محمد علي", app.Screen);
            // Cancelling the confirmation leaves the membership in the store.
            app.Tap("إلغاء");
            Assert.True(store.IsMember(MathClass, StudentId));

            app.Tap("حذف الطالب");
            app.Tap("نعم");
            Assert.Contains("ClassStudentsPage", app.Page);
            Assert.Contains("لا يوجد طلاب مشتركين في هذا الفصل", app.Screen);
            Assert.False(store.IsMember(MathClass, StudentId));
            // Removing the student also drops his activity rows for that class.
            Assert.DoesNotContain(store.StudentActivities, s => s.StudentId == StudentId && s.ClassId == MathClass);
        }

        [Fact]
        public void ClassFormsWithAMissingFieldShowTheirChecksAndSendNothing()
        {
            using var server = StartServer();
            var store = server.Store;
            // The class count before any tries; it must not change.
            int classes = store.Classes.Count;

            using var app = SignedIn(Teacher);
            app.Tap("الفصول الدراسية");
            app.Tap("إضافة فصل");
            app.Type("تفاصيل الفصل", "بدون اسم");
            app.Tap("انشاء فصل");
            Assert.Contains("من فضلك قم بإدخال اسم الفصل", app.Screen);
            Assert.Contains("من فضلك قم باحد الاختيارات", app.Screen);
            // The details field was filled, so only the name and subject checks show.
            Assert.DoesNotContain("من فضلك قم بإدخال التفاصيل", app.Screen);
            Assert.Equal(classes, store.Classes.Count);

            // A name and details, but no subject.
            app.Type("اسم الفصل", "فصل بلا مادة");
            // Adding a name still leaves the subject check, and the form stays open.
            app.Tap("انشاء فصل");
            Assert.Contains("من فضلك قم باحد الاختيارات", app.Screen);
            Assert.Contains("TeacherCreateClassesFormPage", app.Page);
            Assert.Equal(classes, store.Classes.Count);
        }

        // ---- the student ----

        [Fact]
        public void TheStudentFindsClassesByCodeTeacherAndSubjectAsksToJoinIsAcceptedAndLeaves()
        {
            using var server = StartServer();
            var store = server.Store;
            // Another student's request to the same class, which the teacher refuses.
            store.AddInvitation(2, "a1000000-0000-4000-8000-000000000005", UserId(Teacher), "517264");

            // The using block disposes the student session before the teacher's session starts,
            // since only one session runs at a time.
            using (var app = SignedIn(Student))
            {
                Assert.Contains("StudentClassesPage", app.Page);
                Assert.Contains("رياضيات رابعة أ", app.Screen);
                // The student sees only the math class at first.
                Assert.DoesNotContain("علوم رابعة أ", app.Screen);

                // An unknown code gets the not-found message, which is then answered.
                SearchByCode(app, "999999");
                Assert.Contains("لا يوجد فصل دراسي بهذا الكود", app.Screen);
                app.Do("answer حسنًا");

                // The empty placeholder types into the first entry on the screen.
                app.Type("", "517264");
                app.Tap("(search.png)");
                // A refused request (the class was deleted meanwhile) leaves the row as it was.
                store.FindClass(517264).IsActive = false;
                app.Tap("اشترك");
                // The refused request leaves the row's join button in place.
                Assert.Contains("الكود 517264 | اشترك", app.Screen);
                store.FindClass(517264).IsActive = true;
                app.Tap("اشترك");
                Assert.Contains("تم إرسال طلب الإنضمام للفصل بنجاح", app.Screen);
                app.Do("answer حسنًا");
                // After the accepted request the row shows it awaits approval.
                Assert.Contains("الكود 517264 | في إنتظار الموافقة", app.Screen);

                // Switches the search to the name or number tab and searches by the teacher's
                // name; both classes are listed with their states.
                app.Tap("إسم/رقم");
                app.Type("", "خالد");
                app.Tap("(search.png)");
                Assert.Contains("فصل رياضيات رابعة أ | الكود 482913 | إلغاء الاشتراك", app.Screen);
                Assert.Contains("فصل علوم رابعة أ | الكود 517264 | في إنتظار الموافقة", app.Screen);
                app.Tap("نجم المدرسة");
                // The empty title picks from the first picker; the subject filter leaves only the
                // science class.
                app.Pick("", "العلوم الفصل الدراسى الأول");
                app.Tap("(search.png)");
                Assert.Contains("فصل علوم رابعة أ | الكود 517264 | في إنتظار الموافقة", app.Screen);
                Assert.DoesNotContain("الكود 482913", app.Screen);
                app.Do("back");

                // Leave the math class, after confirming; a cancelled leave keeps it.
                app.Tap("اشترك في فصل جديد");
                app.Tap("إسم/رقم");
                app.Type("", "01200000003");
                app.Tap("(search.png)");
                // The first leave is cancelled in the dialog, and the row stays subscribed.
                app.Tap("إلغاء الاشتراك");
                app.Do("answer إلغاء");
                Assert.Contains("فصل رياضيات رابعة أ | الكود 482913 | إلغاء الاشتراك", app.Screen);
                app.Tap("إلغاء الاشتراك");
                Assert.Contains("هل تريد مغادرة هذا الفصل ؟", app.Screen);
                app.Do("answer حسنًا");
                Assert.Contains("تم إلغاء الإشتراك بنجاح", app.Screen);
                app.Do("answer حسنًا");
                // After the confirmed leave the row shows the join button again.
                Assert.Contains("فصل رياضيات رابعة أ | الكود 482913 | اشترك", app.Screen);
                app.Do("back");
                // Back on the classes tab, the math class is gone.
                Assert.DoesNotContain("رياضيات رابعة أ", app.Screen);
            }

            // The teacher answers the requests among the invitations: the class then has the student.
            using (var teacher = SignedIn(Teacher))
            {
                teacher.Tap("الدعوات");
                // Taps the first refuse and then the first accept button on the invitation list;
                // the assertions pin which request each one reached.
                teacher.Tap("رفض");
                Assert.Contains("سارة محمود | يطلب الانضمام إلى الفصل علوم رابعة أ | تم رفض الدعوة", teacher.Screen);
                teacher.Tap("موافق");
                Assert.Contains("أحمد محمد علي | يطلب الانضمام إلى الفصل علوم رابعة أ | تم قبول الدعوة", teacher.Screen);
                teacher.Tap("الرئيسية");
                teacher.Tap("الفصول الدراسية");
                // The accepted request gives the science class one student.
                Assert.Contains("علوم رابعة أ | كود الفصل | 517264 | عدد الطلاب | 1", teacher.Screen);
                // The second "tap" Frame is the science class's code box.
                teacher.Tap("(Frame)", "tap", 2);
                Assert.Contains("ClassStudentsPage", teacher.Page);
                Assert.Contains("أحمد محمد علي", teacher.Screen);
            }

            // A new student session shows the science class and no math class.
            using var student = SignedIn(Student);
            Assert.Contains("علوم رابعة أ", student.Screen);
            Assert.DoesNotContain("رياضيات رابعة أ", student.Screen);
        }

        // ---- the teacher's quizzes, assignments and report ----

        [Fact]
        public void ATeachersQuizIsTakenByAStudentOfTheClassAndItsResultsShowTheScoreAndAnswers()
        {
            using var server = StartServer();
            var store = server.Store;
            using (var teacher = SignedIn(Teacher))
            {
                teacher.Tap("الإختبارات");
                teacher.Tap("إنشاء اختبار");
                teacher.Type("العنوان", "اختبار الجمع");
                teacher.Type("تفاصيل", "ثلاثة أسئلة");
                // Both pickers take option "1", and the math class is the only participant.
                teacher.Pick("اختر المواد", "1");
                teacher.Pick("اختر الدرس", "1");
                teacher.Tap("اختر الفصول المشاركة");
                teacher.Tap("رياضيات رابعة أ");
                teacher.Tap("اغلاق");
                teacher.Tap("إنشاء الاختبار");
                Assert.Contains("تم انشاء الاختبار", teacher.Screen);
                teacher.Tap("حسناً");
                Assert.Contains("TeacherQuizesPage", teacher.Page);
                Assert.Contains("اختبار الجمع", teacher.Screen);
            }
            // Single requires the quiz to exist once and to have exactly one student row.
            var quiz = store.ClassActivities.Single(a => a.Name == "اختبار الجمع");
            var row = store.StudentActivities.Single(s => s.ActivityId == quiz.ActivityId);

            using (var student = SignedIn(Student))
            {
                student.Tap("رياضيات رابعة أ");
                // The class's first quiz closes while its page is open: the form finds no quiz and
                // goes back without failing, and the quiz is not marked answered.
                student.Tap("اختبار الدرس الأول");
                // The seeded activity 7001 gets an end date a minute in the past after its page
                // opened, so starting it finds nothing.
                store.ClassActivities.Single(a => a.ActivityId == 7001).EndDate = DateTime.Now.AddMinutes(-1);
                student.Tap("ابدأ الاختبار");
                // Do returns the screen after the alert is answered, and that screen must not hold
                // the host's failure text.
                Assert.DoesNotContain("the app failed", student.Do("answer حسنا"));
                Assert.Contains("StudentActivityDetailPage", student.Page);
                Assert.Contains("button: ابدأ الاختبار", student.Screen);
                student.Do("back");
                Assert.Contains("StudentClassActivityPage", student.Page);
                Assert.Contains("اختبار الجمع | لم يتم الرد", student.Screen);
                student.Tap("اختبار الجمع");
                Assert.Contains("StudentActivityDetailPage", student.Page);
                Assert.Equal(2, row.Status);

                student.Tap("ابدأ الاختبار");
                Assert.Contains("StudentActivityQuizFormPage", student.Page);
                // Two right choices and one wrong choice ("20" for 4 + 5) give the 2 / 3 that is
                // checked below.
                Answer(student, "كم يساوي 2 + 3؟", "5");
                student.Tap("السؤال التالي");
                Answer(student, "كم يساوي 3 + 4؟", "7");
                student.Tap("السؤال التالي");
                Answer(student, "كم يساوي 4 + 5؟", "20");
                student.Tap("إنهاء الاختبار");

                // The quiz page closes on the score the server counted.
                Assert.Contains("StudentActivityDetailPage", student.Page);
                Assert.Contains("تم إجابة هذا الاختبار", student.Screen);
                Assert.Contains("label: 2 / 3", student.Screen);
                // Closes the result and goes back to the activity list, where the quiz shows as
                // answered.
                student.Tap("(close.png)");
                student.Do("back");
                Assert.Contains("اختبار الجمع | تم الرد", student.Screen);
            }

            using var app = SignedIn(Teacher);
            app.Tap("الإختبارات");
            app.Tap("اختبار الجمع");
            Assert.Contains("TeacherQuizResultPage", app.Page);
            // The teacher's result row carries the same score the server counted.
            Assert.Contains("أحمد محمد علي | نتيجة الاختبار : | 2 / 3", app.Screen);
            app.Tap("تقرير");
            Assert.Contains("ShowQuizActivtyDetailsPage", app.Page);
            Assert.Contains("سؤال رقم 1 من 3", app.Screen);
            Assert.Contains("كم يساوي 2 + 3؟", app.Screen);
            // The key's mark (\uE90F) on the right choice, the wrong mark (\uEA0D) on the student's wrong one.
            Assert.Contains("tap: \uE90F | 5", app.Screen);
            // Two nexts go from question 1 to question 3 of 3.
            app.Tap("التالي");
            app.Tap("التالي");
            Assert.Contains("سؤال رقم 3 من 3", app.Screen);
            Assert.Contains("tap: \uE90F | 9", app.Screen);
            Assert.Contains("tap: \uEA0D | 20", app.Screen);
        }

        [Fact]
        public void AnAssignmentWithAnAttachmentIsRepliedToAndTheTeacherSeesTheReplyAndTheMonthlyCounts()
        {
            using var server = StartServer();
            var store = server.Store;
            // A temporary file with a few fixed bytes and a .pdf name, attached to the assignment.
            string file = Path.Combine(Path.GetTempPath(), "evvotix-task-" + Guid.NewGuid().ToString("N") + ".pdf");
            File.WriteAllBytes(file, new byte[] { 37, 80, 68, 70, 45, 49, 46, 52 });
            // The student's reply file, with a .png name that the teacher's view checks below.
            string reply = Path.Combine(Path.GetTempPath(), "evvotix-reply-" + Guid.NewGuid().ToString("N") + ".png");
            File.WriteAllBytes(reply, new byte[] { 137, 80, 78, 71, 13, 10, 26, 10, 1, 2, 3 });

            using (var teacher = SignedIn(Teacher))
            {
                teacher.Tap("الواجبات الدراسية");
                teacher.Tap("إنشاء واجب دراسي");
                teacher.Type("العنوان", "واجب الطرح");
                teacher.Type("تفاصيل", "حل الورقة المرفقة");
                teacher.Pick("اختر المواد", "1");
                teacher.Tap("اختر الفصول المشاركة");
                teacher.Tap("رياضيات رابعة أ");
                teacher.Tap("اغلاق");
                // The host is given the file path before the attach button is tapped.
                teacher.Do("file " + file);
                teacher.Tap("اختر الملف المرفق");
                teacher.Tap("إنشاء واجب");
                Assert.Contains("تم إرسال واجب دراسي", teacher.Screen);
            }

            using (var student = SignedIn(Student))
            {
                student.Tap("رياضيات رابعة أ");
                student.Tap("واجب الطرح");
                Assert.Contains("StudentAssignmentDetailPage", student.Page);
                Assert.Contains("حل الورقة المرفقة", student.Screen);
                // The attachment is shown as an http URL ending in .pdf.
                Assert.Matches("المرفق: http://[^\\n]*\\.pdf", student.Screen);

                student.Tap("إرسال الحل");
                Assert.Contains("StudentAssignmentReplyPage", student.Page);
                // Sending an empty reply shows both the comment check and the file check.
                student.Tap("إرسال");
                Assert.Contains("من فضلك قم بإدخال تعليق مع الواجب", student.Screen);
                Assert.Contains("من فضلك قم بإرفاق ملف الواجب", student.Screen);

                student.Type("تعليقك على الواجب", "الحل في الصورة");
                student.Do("file " + reply);
                student.Tap("إرفاق ملف");
                // The chosen file's name shows once it is attached.
                Assert.Contains(Path.GetFileName(reply), student.Screen);
                student.Tap("إرسال");
                Assert.Contains("تم إرسال حل الواجب بنجاح", student.Screen);
                student.Tap("حسناً");
                Assert.Contains("StudentClassActivityPage", student.Page);
                Assert.Contains("واجب الطرح | تم الرد", student.Screen);
                student.Tap("واجب الطرح");
                Assert.Contains("تم إرسال الحل", student.Screen);
                // The done text is removed first, so any submit button that remains would still
                // match.
                Assert.DoesNotContain("إرسال الحل", student.Screen.Replace("تم إرسال الحل", ""));
            }
            var task = store.ClassActivities.Single(a => a.Name == "واجب الطرح");
            // The reply comment reached the store row for this assignment.
            Assert.Equal("الحل في الصورة", store.StudentActivities.Single(s => s.ActivityId == task.ActivityId).ReplyComment);

            using var app = SignedIn(Teacher);
            app.Tap("الواجبات الدراسية");
            app.Tap("واجب الطرح");
            Assert.Contains("TeacherQuizResultPage", app.Page);
            Assert.Contains("أحمد محمد علي | تم الرد", app.Screen);
            app.Tap("عرض");
            Assert.Contains("StudentAssignmentDetailPage", app.Page);
            Assert.Matches("رد الطالب: http://[^\\n]*\\.png", app.Screen);
            // The teacher views the reply without a submit button.
            Assert.DoesNotContain("button: إرسال الحل", app.Screen);
            app.Do("back");
            app.Do("back");
            // Three backs return to the teacher's home for the reports.
            app.Do("back");

            app.Tap("التقارير والمراجعات");
            app.Tap("الواجبات");
            // The expected chart holds a seeded month's bar and then the current month's bar, each
            // counting 1.
            string month = ArabicMonth(DateTime.Now) + " " + DateTime.Now.Year;
            Assert.Contains("chart: أكتوبر 2026 1, " + month + " 1", app.Screen);
            app.Tap("الاختبارات");
            // No quiz was created here, so the quiz chart keeps only the seeded month.
            Assert.Contains("chart: أكتوبر 2026 1", app.Screen);
        }

        [Fact]
        public void QuizAndAssignmentFormsWithNoClassShowTheirCheckAndSendNothing()
        {
            using var server = StartServer();
            var store = server.Store;
            // The activity count before any tries; it must stay the same.
            int activities = store.ClassActivities.Count;

            using var app = SignedIn(Teacher);
            app.Tap("الإختبارات");
            app.Tap("إنشاء اختبار");
            app.Type("العنوان", "اختبار بلا فصل");
            app.Type("تفاصيل", "وصف");
            app.Pick("اختر المواد", "1");
            app.Pick("اختر الدرس", "2");
            // No class was picked, so the at-least-one-class check shows and the form stays open.
            app.Tap("إنشاء الاختبار");
            Assert.Contains("من فضلك قم بإضافة فصل على الأقل", app.Screen);
            Assert.Contains("TeacherQuizCreatePage", app.Page);
            app.Do("back");
            app.Do("back");

            app.Tap("الواجبات الدراسية");
            app.Tap("إنشاء واجب دراسي");
            app.Type("العنوان", "واجب بلا فصل");
            app.Type("تفاصيل", "وصف");
            app.Pick("اختر المواد", "1");
            app.Tap("إنشاء واجب");
            Assert.Contains("من فضلك قم بإضافة فصل على الأقل", app.Screen);
            Assert.Contains("CreateAssignmentPage", app.Page);
            // Neither form added an activity.
            Assert.Equal(activities, store.ClassActivities.Count);
        }

        // ---- helpers ----

        /// <summary>
        /// Starts as the seed's user with this e-mail, remembered as the app's log in leaves it; a
        /// student on the classes tab.
        /// </summary>
        internal static AppSession SignedIn(string email)
        {
            // The role comes from the seed, not from the live store.
            var user = LmsStore.LoadSeed().Users.First(u => u.Email == email);
            var app = AppSession.SignedIn(email);
            // Role 1 gets one more tap, onto its classes tab.
            if (user.UserRole == 1)
            {
                // The student's classes are the tab after the home.
                app.Tap("فصولي");
            }
            return app;
        }

        /// <summary>
        /// A server the test holds (the sessions find it answering and use it), so the test can
        /// read its store and keep it from one session to the next.
        /// </summary>
        internal static HeldServer StartServer()
        {
            // Starts from empty arguments, so the server is at the default address the sessions
            // connect to.
            LmsHost.Quiet = true;
            return new HeldServer(LmsHost.Start(LmsHost.UrlFromArgs(Array.Empty<string>())));
        }

        internal sealed class HeldServer : IDisposable
        {
            /// <summary>
            /// Kept so that Dispose can stop and release the server.
            /// </summary>
            private readonly WebApplication app;

            public HeldServer(WebApplication app)
            {
                this.app = app;
                // The store is read once; every use of Store in a test returns this same instance.
                Store = LmsHost.StoreOf(app);
            }

            public LmsStore Store { get; }

            public void Dispose()
            {
                // Waits at most five seconds for the stop; Wait returns false on a timeout, and
                // the dispose runs either way.
                app.StopAsync().Wait(TimeSpan.FromSeconds(5));
                ((IDisposable)app).Dispose();
            }
        }

        /// <summary>From the student's classes tab to the class search by code, and searches.</summary>
        internal static void SearchByCode(AppSession app, string code)
        {
            app.Tap("اشترك في فصل جديد");
            app.Tap("كود الفصل");
            // The empty placeholder types the code into the first entry.
            app.Type("", code);
            app.Tap("(search.png)");
        }

        /// <summary>On the quiz page: picks the choice of the question, then checks the answer.</summary>
        internal static void Answer(AppSession app, string question, string choice)
        {
            Assert.Contains(question, app.Screen);
            // Choices show as "mark | value", so "| 5" matches the choice and not question text
            // such as "4 + 5".
            app.Tap("| " + choice);
            app.Tap("تحقق من الإجابة");
        }

        internal static string ArabicMonth(DateTime date)
        {
            // The index is Month - 1, so January (Month 1) maps to index 0 and December to 11.
            string[] names = { "يناير", "فبراير", "مارس", "إبريل", "مايو", "يونيو", "يوليو", "أغسطس", "سبتمبر", "أكتوبر", "نوفمبر", "ديسمبر" };
            return names[date.Month - 1];
        }

        internal static string UserId(string email)
        {
            // First throws if no seed user has the e-mail.
            return LmsStore.LoadSeed().Users.First(u => u.Email == email).UserId;
        }

        internal static int Count(AppSession app, string text)
        {
            // Counts matching lines, so a line holding the text twice still counts once.
            return app.Screen.Split('\n').Count(line => line.Contains(text));
        }
    }
}
