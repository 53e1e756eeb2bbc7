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
        private const string StudentId = "a1000000-0000-4000-8000-000000000001";
        private const int MathClass = 482913;

        // ---- the teacher ----

        [Fact]
        public void TheTeacherAddsATaughtSubjectAndOpensItsGuideAndMonthlyPlan()
        {
            using var app = SignedIn(Teacher);
            Press(app, "المواد الدراسية");
            Assert.Contains("ViewSubjectsPage", app.Page);
            Assert.Equal(2, Count(app, "tap: (Frame)"));

            Press(app, "إضافة مواد");
            app.Do("pick " + app.Number("اختر الصف الدراسي") + " الصف الرابع الابتدائى");
            Press(app, "English الفصل الدراسى الأول");
            Press(app, "تحديث");
            Assert.Contains("تم التعديل بنجاح", app.Screen);
            app.Do("back");
            app.Do("back");
            Assert.Contains("ViewSubjectsPage", app.Page);
            Assert.Equal(3, Count(app, "tap: (Frame)"));

            Press(app, "(Frame)");
            Assert.Contains("TeacherSubjectHomePage", app.Page);
            Assert.Contains("الرياضيات", app.Screen);
            Press(app, "الكتاب الإلكتروني");
            Assert.Contains("StaticContentPage", app.Page);
            Assert.Contains("teachers.html", app.Screen);
            app.Do("back");
            Press(app, "جدول المناهج الزمني");
            Assert.Contains("SubjectPlanTablePage", app.Page);
            Assert.Contains("شهر سبتمبر", app.Screen);
            Assert.Contains("الوحدة 1", app.Screen);
            Assert.Contains("الوحدة 2", app.Screen);
        }

        [Fact]
        public void ASubjectWithoutUnitsHasNoPlan()
        {
            using var server = StartServer();
            var store = server.Store;
            store.TeacherSubjects.Add(new TeacherSubject { TeacherId = UserId(Teacher), SubjectId = "ARB_4_1" });

            using var app = SignedIn(Teacher);
            Press(app, "المواد الدراسية");
            app.Do("tap " + app.Host.LastScreen.Elements.Last(e => e.Text == "(Frame)").Number);
            Assert.Contains("اللغة العربية", app.Screen);
            Press(app, "جدول المناهج الزمني");
            Assert.Contains("المنهج الدراسي غير متاح الان", app.Screen);
            Assert.DoesNotContain("شهر", app.Screen);
        }

        [Fact]
        public void ACreatedClassShowsItsCodeAndIsListedWithIt()
        {
            using var server = StartServer();
            var store = server.Store;

            using var app = SignedIn(Teacher);
            Press(app, "الفصول الدراسية");
            Press(app, "إضافة فصل");
            app.Do("type " + app.Number("(اسم الفصل)") + " رياضيات رابعة ب");
            app.Do("type " + app.Number("(تفاصيل الفصل)") + " فصل المساء");
            app.Do("pick " + app.Number("اختر المادة الدراسية") + " 1");
            Press(app, "انشاء فصل");
            Assert.Contains("تم انشاء الفصل", app.Screen);

            var created = store.Classes.Single(c => c.ClassName == "رياضيات رابعة ب");
            Assert.Equal("MATH_4_1", created.SubjectId);
            Assert.InRange(created.ClassId, 100000, 999999);
            Assert.Contains("label: " + created.ClassId, app.Screen);

            Press(app, "(remove.png)");
            Assert.Contains("ClassesPage", app.Page);
            Assert.Contains("رياضيات رابعة ب | كود الفصل | " + created.ClassId + " | عدد الطلاب | 0", app.Screen);

            // The same name again is refused.
            Press(app, "إضافة فصل");
            app.Do("type " + app.Number("(اسم الفصل)") + " رياضيات رابعة ب");
            app.Do("type " + app.Number("(تفاصيل الفصل)") + " مرة أخرى");
            app.Do("pick " + app.Number("اختر المادة الدراسية") + " 2");
            Press(app, "انشاء فصل");
            Assert.Contains("عفوا ... الفصل موجود بالفعل", app.Screen);
            Assert.Single(store.Classes, c => c.ClassName == "رياضيات رابعة ب");
        }

        [Fact]
        public void TheTeacherRenamesAClassThenDeactivatesItAndItLeavesTheList()
        {
            using var app = SignedIn(Teacher);
            Press(app, "الفصول الدراسية");
            Press(app, "علوم رابعة أ");
            Assert.Contains("ViewClassDetailsPage", app.Page);
            Press(app, "تعديل بيانات الفصل");
            app.Do("type " + app.Number("(اسم الفصل)") + " علوم رابعة ج");
            Press(app, "تعديل");
            Assert.Contains("تم تعديل بيانات الفصل بنجاح", app.Screen);
            Press(app, "حسناً");
            Assert.Contains("ViewClassDetailsPage", app.Page);
            Assert.Contains("علوم رابعة ج", app.Screen);

            Press(app, "حذف");
            Assert.Contains("تم حذف الفصل", app.Screen);
            Press(app, "حسناً");
            Assert.Contains("ClassesPage", app.Page);
            Assert.DoesNotContain("علوم رابعة", app.Screen);
            Assert.Contains("رياضيات رابعة أ", app.Screen);
        }

        [Fact]
        public void AClassStudentsActivitiesStatisticsAndAnalyticsOpenFromTheClassDetails()
        {
            using var app = SignedIn(Teacher);
            Press(app, "الفصول الدراسية");
            Press(app, "رياضيات رابعة أ");
            Press(app, "تفاصيل الإختبارات والواجبات");
            Assert.Contains("ViewClassActivityPage", app.Page);
            Assert.Contains("اختبار الدرس الأول", app.Screen);
            Assert.Contains("واجب تمارين الجمع", app.Screen);
            app.Do("back");

            Press(app, "عرض الطلاب المشتركين");
            Assert.Contains("ViewStudentsInsideClassPage", app.Page);
            Press(app, "أحمد محمد علي");
            Assert.Contains("ViewStudentDetailsInsideClassPage", app.Page);
            Assert.Contains("لم يتم حل الواجب", app.Screen);
            Press(app, "مستوي التقدم في المادة");
            Assert.Contains("ViewStudentStatisticsInsideClassPage", app.Page);
            Assert.Contains("مستوي تقدمي في الرياضيات", app.Screen);
            Assert.Contains("الوحدة 2", app.Screen);
        }

        [Fact]
        public void TheTeacherRemovesAStudentOnlyAfterConfirming()
        {
            using var server = StartServer();
            var store = server.Store;

            using var app = SignedIn(Teacher);
            Press(app, "الفصول الدراسية");
            Press(app, "(Frame)");
            Assert.Contains("ClassStudentsPage", app.Page);
            Press(app, "أحمد محمد علي");
            Assert.Contains("ClassStudentDetailPage", app.Page);
            Assert.Contains("عدد الفصول المشترك بها : 1", app.Screen);

            Press(app, "رياضيات رابعة أ");
            Assert.Contains("ClassStudentActivityPage", app.Page);
            Assert.Contains("اختبار الدرس الأول", app.Screen);
            app.Do("back");

            Press(app, "تقارير المواد");
            Assert.Contains("StudentClassAnalyticsPage", app.Page);
            Assert.Contains("الصف الرابع الابتدائى", app.Screen);
            app.Do("back");

            Press(app, "حذف الطالب");
            Assert.Contains("هل تريد حذف الطالب / الطالبة  أحمد محمد علي", app.Screen);
            Press(app, "إلغاء");
            Assert.True(store.IsMember(MathClass, StudentId));

            Press(app, "حذف الطالب");
            Press(app, "نعم");
            Assert.Contains("ClassStudentsPage", app.Page);
            Assert.Contains("لا يوجد طلاب مشتركين في هذا الفصل", app.Screen);
            Assert.False(store.IsMember(MathClass, StudentId));
            Assert.DoesNotContain(store.StudentActivities, s => s.StudentId == StudentId && s.ClassId == MathClass);
        }

        [Fact]
        public void ClassFormsWithAMissingFieldShowTheirChecksAndSendNothing()
        {
            using var server = StartServer();
            var store = server.Store;
            int classes = store.Classes.Count;

            using var app = SignedIn(Teacher);
            Press(app, "الفصول الدراسية");
            Press(app, "إضافة فصل");
            app.Do("type " + app.Number("(تفاصيل الفصل)") + " بدون اسم");
            Press(app, "انشاء فصل");
            Assert.Contains("من فضلك قم بإدخال اسم الفصل", app.Screen);
            Assert.Contains("من فضلك قم باحد الاختيارات", app.Screen);
            Assert.DoesNotContain("من فضلك قم بإدخال التفاصيل", app.Screen);
            Assert.Equal(classes, store.Classes.Count);

            // A name and details, but no subject.
            app.Do("type " + app.Number("(اسم الفصل)") + " فصل بلا مادة");
            Press(app, "انشاء فصل");
            Assert.Contains("من فضلك قم باحد الاختيارات", app.Screen);
            Assert.Contains("TeacherCreateClassesFormPage", app.Page);
            Assert.Equal(classes, store.Classes.Count);
        }

        [Fact]
        public void AStudentJoinsANewClassWithItsCodeAndShowsInItsStudents()
        {
            using var server = StartServer();
            var store = server.Store;
            int code;
            using (var teacher = SignedIn(Teacher))
            {
                Press(teacher, "الفصول الدراسية");
                Press(teacher, "إضافة فصل");
                teacher.Do("type " + teacher.Number("(اسم الفصل)") + " علوم رابعة ب");
                teacher.Do("type " + teacher.Number("(تفاصيل الفصل)") + " فصل الأحد");
                teacher.Do("pick " + teacher.Number("اختر المادة الدراسية") + " 2");
                Press(teacher, "انشاء فصل");
                code = store.Classes.Single(c => c.ClassName == "علوم رابعة ب").ClassId;
                Assert.Contains("label: " + code, teacher.Screen);
            }

            using (var student = SignedIn(Student))
            {
                SearchByCode(student, code.ToString());
                Assert.Contains("فصل علوم رابعة ب | الكود " + code + " | اشترك", student.Screen);
                Press(student, "اشترك");
                Assert.Contains("تم إرسال طلب الإنضمام للفصل بنجاح", student.Screen);
            }

            // The teacher accepts the request (the invitations page, which answers it this way).
            var request = store.PendingClassJoinRequestsFor(UserId(Teacher)).Single();
            Assert.True(store.AnswerClassJoinRequest(request.RequestId, true));

            using var app = SignedIn(Teacher);
            Press(app, "الفصول الدراسية");
            Assert.Contains("علوم رابعة ب | كود الفصل | " + code + " | عدد الطلاب | 1", app.Screen);
            app.Do("tap " + app.Host.LastScreen.Elements.Last(e => e.Text == "(Frame)").Number);
            Assert.Contains("ClassStudentsPage", app.Page);
            Assert.Contains("أحمد محمد علي", app.Screen);
        }

        // ---- the student ----

        [Fact]
        public void TheStudentFindsClassesByCodeAndTeacherAsksToJoinIsAcceptedAndLeaves()
        {
            using var server = StartServer();
            var store = server.Store;

            using var app = SignedIn(Student);
            Assert.Contains("StudentClassesPage", app.Page);
            Assert.Contains("رياضيات رابعة أ", app.Screen);
            Assert.DoesNotContain("علوم رابعة أ", app.Screen);

            SearchByCode(app, "999999");
            Assert.Contains("لا يوجد فصل دراسي بهذا الكود", app.Screen);
            app.Do("answer حسنًا");

            app.Do("type " + Entry(app) + " 517264");
            Press(app, "(search.png)");
            // A refused request (the class was deleted meanwhile) leaves the row as it was.
            store.FindClass(517264).IsActive = false;
            Press(app, "اشترك");
            Assert.Contains("الكود 517264 | اشترك", app.Screen);
            store.FindClass(517264).IsActive = true;
            Press(app, "اشترك");
            Assert.Contains("تم إرسال طلب الإنضمام للفصل بنجاح", app.Screen);
            app.Do("answer حسنًا");
            Assert.Contains("الكود 517264 | في إنتظار الموافقة", app.Screen);

            Press(app, "إسم/رقم");
            app.Do("type " + Entry(app) + " خالد");
            Press(app, "(search.png)");
            Assert.Contains("فصل رياضيات رابعة أ | الكود 482913 | إلغاء الاشتراك", app.Screen);
            Assert.Contains("فصل علوم رابعة أ | الكود 517264 | في إنتظار الموافقة", app.Screen);

            // The teacher accepts; the class is then listed.
            var request = store.ClassJoinRequests.Single(j => j.ClassId == 517264 && j.StudentId == StudentId);
            Assert.True(store.AnswerClassJoinRequest(request.RequestId, true));
            app.Do("back");
            Assert.Contains("StudentClassesPage", app.Page);
            Assert.Contains("علوم رابعة أ", app.Screen);

            // Leave the math class, after confirming; a cancelled leave keeps it.
            Press(app, "اشترك في فصل جديد");
            Press(app, "إسم/رقم");
            app.Do("type " + Entry(app) + " 01200000003");
            Press(app, "(search.png)");
            Press(app, "إلغاء الاشتراك");
            app.Do("answer إلغاء");
            Assert.Contains("فصل رياضيات رابعة أ | الكود 482913 | إلغاء الاشتراك", app.Screen);
            Press(app, "إلغاء الاشتراك");
            Assert.Contains("هل تريد مغادرة هذا الفصل ؟", app.Screen);
            app.Do("answer حسنًا");
            Assert.Contains("تم إلغاء الإشتراك بنجاح", app.Screen);
            app.Do("answer حسنًا");
            Assert.Contains("فصل رياضيات رابعة أ | الكود 482913 | اشترك", app.Screen);
            Assert.False(store.IsMember(MathClass, StudentId));
            app.Do("back");
            Assert.DoesNotContain("رياضيات رابعة أ", app.Screen);
            Assert.Contains("علوم رابعة أ", app.Screen);
        }

        [Fact]
        public void AClassQuizIsOpenedAnsweredAndScoredByTheServer()
        {
            using var server = StartServer();
            var store = server.Store;
            var row = store.FindStudentActivity(60001);

            using var app = SignedIn(Student);
            Press(app, "رياضيات رابعة أ");
            Assert.Contains("StudentClassActivityPage", app.Page);
            Assert.Contains("اختبار الدرس الأول | لم يتم الرد", app.Screen);
            Press(app, "اختبار الدرس الأول");
            Assert.Contains("StudentActivityDetailPage", app.Page);
            Assert.Equal(2, row.Status);

            Press(app, "ابدأ الاختبار");
            Assert.Contains("StudentActivityQuizFormPage", app.Page);
            Answer(app, "كم يساوي 2 + 3؟", "5");
            Press(app, "السؤال التالي");
            Answer(app, "كم يساوي 3 + 4؟", "12");
            Press(app, "السؤال التالي");
            Answer(app, "كم يساوي 4 + 5؟", "9");
            Press(app, "إنهاء الاختبار");

            // The server scored the answers itself.
            Assert.True(row.IsQuizAnswered);
            Assert.Equal(2, row.StudentDegree);
            Assert.Equal(3, row.Status);

            // The lesson activity is recorded too, and the quiz page closes on the score.
            Assert.Contains("StudentActivityDetailPage", app.Page);
            Assert.Contains("تم إجابة هذا الاختبار", app.Screen);
            Assert.Contains("label: 2 / 3", app.Screen);
            Press(app, "(close.png)");
            app.Do("back");
            Assert.Contains("اختبار الدرس الأول | تم الرد", app.Screen);
        }

        [Fact]
        public void AnAssignmentReplyNeedsItsCommentAndFileAndIsStoredAndServedBack()
        {
            using var server = StartServer();
            var store = server.Store;
            string file = Path.Combine(Path.GetTempPath(), "evvotix-reply-" + Guid.NewGuid().ToString("N") + ".png");
            File.WriteAllBytes(file, new byte[] { 137, 80, 78, 71, 13, 10, 26, 10, 1, 2, 3 });

            using var app = SignedIn(Student);
            Press(app, "رياضيات رابعة أ");
            Press(app, "واجب تمارين الجمع");
            Assert.Contains("StudentAssignmentDetailPage", app.Page);
            Assert.Contains("حل تمارين الصفحة المرفقة وأرسل صورة الحل", app.Screen);
            Assert.Contains("exercise.html", app.Screen);

            Press(app, "إرسال الحل");
            Assert.Contains("StudentAssignmentReplyPage", app.Page);
            Press(app, "إرسال");
            Assert.Contains("من فضلك قم بإدخال تعليق مع الواجب", app.Screen);
            Assert.Contains("من فضلك قم بإرفاق ملف الواجب", app.Screen);
            Assert.Null(store.FindStudentActivity(60002).ReplyDate);

            app.Do("type " + app.Number("(تعليقك على الواجب)") + " حللت التمارين كلها");
            app.Do("file " + file);
            Press(app, "إرفاق ملف");
            Assert.Contains(Path.GetFileName(file), app.Screen);
            Press(app, "إرسال");
            Assert.Contains("تم إرسال حل الواجب بنجاح", app.Screen);
            Press(app, "حسناً");
            Assert.Contains("StudentClassActivityPage", app.Page);
            Assert.Contains("واجب تمارين الجمع | تم الرد", app.Screen);

            var row = store.FindStudentActivity(60002);
            Assert.Equal("حللت التمارين كلها", row.ReplyComment);
            Assert.Equal(3, row.Status);
            using (var http = new System.Net.Http.HttpClient())
            {
                Assert.Equal(File.ReadAllBytes(file), http.GetByteArrayAsync(row.ReplyAttachment).Result);
            }

            Press(app, "واجب تمارين الجمع");
            Assert.Contains("تم إرسال الحل", app.Screen);
            Assert.DoesNotContain("إرسال الحل", app.Screen.Replace("تم إرسال الحل", ""));
        }

        // ---- the teacher's quizzes, assignments and report ----

        [Fact]
        public void ATeachersQuizIsTakenByAStudentOfTheClassAndItsResultsShowTheScoreAndAnswers()
        {
            using var server = StartServer();
            var store = server.Store;
            using (var teacher = SignedIn(Teacher))
            {
                Press(teacher, "الإختبارات");
                Press(teacher, "إنشاء اختبار");
                teacher.Do("type " + teacher.Number("(العنوان)") + " اختبار الجمع");
                teacher.Do("type " + teacher.Number("(تفاصيل)") + " ثلاثة أسئلة");
                teacher.Do("pick " + teacher.Number("اختر المواد") + " 1");
                teacher.Do("pick " + teacher.Number("اختر الدرس") + " 1");
                Press(teacher, "اختر الفصول المشاركة");
                Press(teacher, "رياضيات رابعة أ");
                Press(teacher, "اغلاق");
                Press(teacher, "إنشاء الاختبار");
                Assert.Contains("تم انشاء الاختبار", teacher.Screen);
                Press(teacher, "حسناً");
                Assert.Contains("TeacherQuizesPage", teacher.Page);
                Assert.Contains("اختبار الجمع", teacher.Screen);
            }
            var quiz = store.ClassActivities.Single(a => a.Name == "اختبار الجمع");
            Assert.Equal(new[] { 9001, 9002, 9003 }, quiz.QuestionIds);
            var row = store.StudentActivities.Single(s => s.ActivityId == quiz.ActivityId);
            Assert.Equal(StudentId, row.StudentId);

            using (var student = SignedIn(Student))
            {
                Press(student, "رياضيات رابعة أ");
                Press(student, "اختبار الجمع");
                Press(student, "ابدأ الاختبار");
                Answer(student, "كم يساوي 2 + 3؟", "5");
                Press(student, "السؤال التالي");
                Answer(student, "كم يساوي 3 + 4؟", "7");
                Press(student, "السؤال التالي");
                Answer(student, "كم يساوي 4 + 5؟", "20");
                Press(student, "إنهاء الاختبار");
            }
            Assert.Equal(2, row.StudentDegree);

            using var app = SignedIn(Teacher);
            Press(app, "الإختبارات");
            Press(app, "اختبار الجمع");
            Assert.Contains("TeacherQuizResultPage", app.Page);
            Assert.Contains("أحمد محمد علي | نتيجة الاختبار : | 2 / 3", app.Screen);
            Press(app, "تقرير");
            Assert.Contains("ShowQuizActivtyDetailsPage", app.Page);
            Assert.Contains("سؤال رقم 1 من 3", app.Screen);
            Assert.Contains("كم يساوي 2 + 3؟", app.Screen);
            // The key's mark (\uE90F) on the right choice, the wrong mark (\uEA0D) on the student's wrong one.
            Assert.Contains("tap: \uE90F | 5", app.Screen);
            Press(app, "التالي");
            Press(app, "التالي");
            Assert.Contains("سؤال رقم 3 من 3", app.Screen);
            Assert.Contains("tap: \uE90F | 9", app.Screen);
            Assert.Contains("tap: \uEA0D | 20", app.Screen);
        }

        [Fact]
        public void AnAssignmentWithAnAttachmentIsRepliedToAndTheTeacherSeesTheReplyAndTheMonthlyCounts()
        {
            using var server = StartServer();
            var store = server.Store;
            string file = Path.Combine(Path.GetTempPath(), "evvotix-task-" + Guid.NewGuid().ToString("N") + ".pdf");
            File.WriteAllBytes(file, new byte[] { 37, 80, 68, 70, 45, 49, 46, 52 });

            using (var teacher = SignedIn(Teacher))
            {
                Press(teacher, "الواجبات الدراسية");
                Press(teacher, "إنشاء واجب دراسي");
                teacher.Do("type " + teacher.Number("(العنوان)") + " واجب الطرح");
                teacher.Do("type " + teacher.Number("(تفاصيل)") + " حل الورقة المرفقة");
                teacher.Do("pick " + teacher.Number("اختر المواد") + " 1");
                Press(teacher, "اختر الفصول المشاركة");
                Press(teacher, "رياضيات رابعة أ");
                Press(teacher, "اغلاق");
                teacher.Do("file " + file);
                Press(teacher, "اختر الملف المرفق");
                Press(teacher, "إنشاء واجب");
                Assert.Contains("تم إرسال واجب دراسي", teacher.Screen);
            }
            var task = store.ClassActivities.Single(a => a.Name == "واجب الطرح");
            using (var http = new System.Net.Http.HttpClient())
            {
                Assert.Equal(File.ReadAllBytes(file), http.GetByteArrayAsync(task.Attachment).Result);
            }

            using (var student = SignedIn(Student))
            {
                Press(student, "رياضيات رابعة أ");
                Press(student, "واجب الطرح");
                Assert.Contains("حل الورقة المرفقة", student.Screen);
                Press(student, "إرسال الحل");
                student.Do("type " + student.Number("(تعليقك على الواجب)") + " الحل في الصورة");
                student.Do("file " + file);
                Press(student, "إرفاق ملف");
                Press(student, "إرسال");
                Assert.Contains("تم إرسال حل الواجب بنجاح", student.Screen);
            }

            using var app = SignedIn(Teacher);
            Press(app, "الواجبات الدراسية");
            Press(app, "واجب الطرح");
            Assert.Contains("TeacherQuizResultPage", app.Page);
            Assert.Contains("أحمد محمد علي | تم الرد", app.Screen);
            Press(app, "عرض");
            Assert.Contains("StudentAssignmentDetailPage", app.Page);
            Assert.Contains("رد الطالب: http", app.Screen);
            Assert.DoesNotContain("button: إرسال الحل", app.Screen);
            app.Do("back");
            app.Do("back");
            app.Do("back");

            Press(app, "التقارير والمراجعات");
            Press(app, "الواجبات");
            string month = ArabicMonth(DateTime.Now) + " " + DateTime.Now.Year;
            Assert.Contains("chart: أكتوبر 2026 1, " + month + " 1", app.Screen);
            Press(app, "الاختبارات");
            Assert.Contains("chart: أكتوبر 2026 1", app.Screen);
        }

        [Fact]
        public void QuizAndAssignmentFormsWithNoClassShowTheirCheckAndSendNothing()
        {
            using var server = StartServer();
            var store = server.Store;
            int activities = store.ClassActivities.Count;

            using var app = SignedIn(Teacher);
            Press(app, "الإختبارات");
            Press(app, "إنشاء اختبار");
            app.Do("type " + app.Number("(العنوان)") + " اختبار بلا فصل");
            app.Do("type " + app.Number("(تفاصيل)") + " وصف");
            app.Do("pick " + app.Number("اختر المواد") + " 1");
            app.Do("pick " + app.Number("اختر الدرس") + " 2");
            Press(app, "إنشاء الاختبار");
            Assert.Contains("من فضلك قم بإضافة فصل على الأقل", app.Screen);
            Assert.Contains("TeacherQuizCreatePage", app.Page);
            app.Do("back");
            app.Do("back");

            Press(app, "الواجبات الدراسية");
            Press(app, "إنشاء واجب دراسي");
            app.Do("type " + app.Number("(العنوان)") + " واجب بلا فصل");
            app.Do("type " + app.Number("(تفاصيل)") + " وصف");
            app.Do("pick " + app.Number("اختر المواد") + " 1");
            Press(app, "إنشاء واجب");
            Assert.Contains("من فضلك قم بإضافة فصل على الأقل", app.Screen);
            Assert.Contains("CreateAssignmentPage", app.Page);
            Assert.Equal(activities, store.ClassActivities.Count);
        }

        // ---- helpers ----

        /// <summary>
        /// Starts as the seed's user with this e-mail, remembered as the app's log in leaves it; a
        /// student on the classes tab.
        /// </summary>
        internal static AppSession SignedIn(string email)
        {
            var user = LmsStore.LoadSeed().Users.First(u => u.Email == email);
            var app = AppSession.SignedIn(email);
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
            LmsHost.Quiet = true;
            return new HeldServer(LmsHost.Start(LmsHost.UrlFromArgs(Array.Empty<string>())));
        }

        internal sealed class HeldServer : IDisposable
        {
            private readonly WebApplication app;

            public HeldServer(WebApplication app)
            {
                this.app = app;
                Store = LmsHost.StoreOf(app);
            }

            public LmsStore Store { get; }

            public void Dispose()
            {
                app.StopAsync().Wait(TimeSpan.FromSeconds(5));
                ((IDisposable)app).Dispose();
            }
        }

        /// <summary>
        /// Taps the tappable element (tap or button) whose text is the given text, else the first
        /// one whose text holds it, else the list item (a row that is tapped as a whole).
        /// </summary>
        internal static string Press(AppSession app, string text)
        {
            var usable = app.Host.LastScreen.Elements.Where(e => (e.Kind == "tap" || e.Kind == "button") && e.Text != null).ToList();
            var element = usable.FirstOrDefault(e => e.Text == text) ?? usable.FirstOrDefault(e => e.Text.Contains(text))
                ?? app.Host.LastScreen.Elements.FirstOrDefault(e => e.Kind == "item" && e.Text != null && e.Text.Contains(text));
            Assert.True(element != null, $"nothing to tap with \"{text}\" on:\n{app.Screen}");
            return app.Do("tap " + element.Number);
        }

        /// <summary>From the student's classes tab to the class search by code, and searches.</summary>
        internal static void SearchByCode(AppSession app, string code)
        {
            Press(app, "اشترك في فصل جديد");
            Press(app, "كود الفصل");
            app.Do("type " + Entry(app) + " " + code);
            Press(app, "(search.png)");
        }

        /// <summary>On the quiz page: picks the choice of the question, then checks the answer.</summary>
        internal static void Answer(AppSession app, string question, string choice)
        {
            Assert.Contains(question, app.Screen);
            Press(app, "| " + choice);
            Press(app, "تحقق من الإجابة");
        }

        /// <summary>The number of the first text entry on the screen.</summary>
        internal static int Entry(AppSession app)
        {
            return app.Host.LastScreen.Elements.First(e => e.Kind == "entry").Number;
        }

        internal static string ArabicMonth(DateTime date)
        {
            string[] names = { "يناير", "فبراير", "مارس", "إبريل", "مايو", "يونيو", "يوليو", "أغسطس", "سبتمبر", "أكتوبر", "نوفمبر", "ديسمبر" };
            return names[date.Month - 1];
        }

        internal static string UserId(string email)
        {
            return LmsStore.LoadSeed().Users.First(u => u.Email == email).UserId;
        }

        internal static int Count(AppSession app, string text)
        {
            return app.Screen.Split('\n').Count(line => line.Contains(text));
        }
    }
}
