// Replacement server for the app's ASMX web service: the teacher's subjects, subject plans,
// classes and their students. Real work on the store (Store.Classes.cs).
using System;
using System.Collections.Generic;
using System.Linq;

namespace LmsServer.Ops
{
    [LmsOps]
    public static class ClassesOps
    {
        // ---- subjects ----

        /// <summary>
        /// The teacher's subjects, in the object shape (SubjectListDTO: SubjectList and Subjects).
        /// </summary>
        public static object LMS_GetTeacherSubject(LmsRequest r)
        {
            var store = r.Store;
            string teacherId = r.RequireStr("TeacherId");
            var subjects = store.TeacherSubjects
                .Where(t => SameId(t.TeacherId, teacherId))
                .Select(t => store.FindSubject(t.SubjectId))
                .Where(s => s != null)
                .OrderBy(s => s.Grade).ThenBy(s => s.Term)
                .Select(s => SubjectRow(store, s))
                .ToList();
            return new { Subjects = subjects, SubjectList = subjects, Error = LmsError.Ok() };
        }

        /// <summary>Adds and removes taught subjects (ids joined with ";"); BaseDTO.</summary>
        public static object LMS_EditTeacherSubject(LmsRequest r)
        {
            var store = r.Store;
            var teacher = Teacher(store, r.RequireStr("TeacherId"));
            if (teacher == null)
            {
                return LmsError.Of(10012, "not a teacher");
            }
            var added = Ids(r.Str("AddedSubject"));
            var deleted = Ids(r.Str("DeletedSubject"));
            if (added.Concat(deleted).Any(id => store.FindSubject(id) == null))
            {
                return LmsError.Of(10008, "subject not found");
            }
            if (deleted.Any(id => store.Classes.Any(c => c.IsActive && SameId(c.TeacherId, teacher.UserId) && c.SubjectId == id)))
            {
                return LmsError.Of(10022, "subject has active classes");
            }
            store.TeacherSubjects.RemoveAll(t => SameId(t.TeacherId, teacher.UserId) && deleted.Contains(t.SubjectId));
            AddTaughtSubjects(store, teacher.UserId, added);
            return LmsError.Ok();
        }

        /// <summary>Adds taught subjects (ListSubject: ids joined with ";"); BaseDTO.</summary>
        public static object LMS_AddTeacherSubject(LmsRequest r)
        {
            var store = r.Store;
            var teacher = Teacher(store, r.RequireStr("TeacherId"));
            if (teacher == null)
            {
                return LmsError.Of(10012, "not a teacher");
            }
            var added = Ids(r.Str("ListSubject"));
            if (added.Count == 0 || added.Any(id => store.FindSubject(id) == null))
            {
                return LmsError.Of(10008, "subject not found");
            }
            AddTaughtSubjects(store, teacher.UserId, added);
            return LmsError.Ok();
        }

        /// <summary>
        /// The subject's units spread over the months of its term (term 1: September to January,
        /// term 2: February to May), in unit order (TeacherPlanTableDTO). A subject without units
        /// has no plan: 10017.
        /// </summary>
        public static object LMS_GetSubjectPlan(LmsRequest r)
        {
            var store = r.Store;
            var subject = store.FindSubject(r.RequireStr("SubjectId"));
            if (subject == null)
            {
                return new { Error = LmsError.Of(10008, "subject not found") };
            }
            var units = store.Units.Where(u => u.SubjectId == subject.SubjectId).OrderBy(u => u.UnitSort).ToList();
            if (units.Count == 0)
            {
                return new { Error = LmsError.Of(10017, "no plan for this subject") };
            }
            int[] months = subject.Term == 2 ? new[] { 2, 3, 4, 5 } : new[] { 9, 10, 11, 12, 1 };
            var plan = units
                .Select((unit, i) => new { unit, month = months[i * months.Length / units.Count] })
                .GroupBy(p => p.month)
                .Select(g => new
                {
                    Month = g.Key.ToString(),
                    ListUnit = g.Select(p => UnitRow(store, p.unit, null)).ToList()
                })
                .ToList();
            var row = SubjectFields(store, subject);
            row["PlanMonth"] = plan;
            row["Error"] = LmsError.Ok();
            return row;
        }

        // ---- classes ----

        /// <summary>The teacher's active classes (TeacherClassDTO).</summary>
        public static object LMS_GetTeacherClass(LmsRequest r)
        {
            var store = r.Store;
            string teacherId = r.RequireStr("TeacherId");
            return ClassList(store, store.Classes.Where(c => c.IsActive && SameId(c.TeacherId, teacherId)));
        }

        /// <summary>The teacher's active classes of one subject (TeacherClassDTO).</summary>
        public static object LMS_GetTeacherSubjectClass(LmsRequest r)
        {
            var store = r.Store;
            string teacherId = r.Str("TeacheId") ?? r.RequireStr("TeacherId");
            string subjectId = r.RequireStr("SubjectId");
            return ClassList(store, store.Classes.Where(c => c.IsActive && SameId(c.TeacherId, teacherId) && c.SubjectId == subjectId));
        }

        /// <summary>
        /// Creates a class with a new code (its ClassId). 10031: the teacher has an active class of
        /// that name; 10034: an inactive one.
        /// </summary>
        public static object LMS_TeacherClassInsert(LmsRequest r)
        {
            var store = r.Store;
            var teacher = Teacher(store, r.RequireStr("TeacherId"));
            string name = r.RequireStr("ClassName").Trim();
            var subject = store.FindSubject(r.RequireStr("SubjectId"));
            if (teacher == null)
            {
                return new { ListTeacherClass = new List<object>(), Error = LmsError.Of(10012, "not a teacher") };
            }
            if (subject == null)
            {
                return new { ListTeacherClass = new List<object>(), Error = LmsError.Of(10008, "subject not found") };
            }
            var sameName = store.Classes.FirstOrDefault(c => SameId(c.TeacherId, teacher.UserId) && string.Equals(c.ClassName, name, StringComparison.OrdinalIgnoreCase));
            if (sameName != null)
            {
                return sameName.IsActive
                    ? new { ListTeacherClass = new List<object>(), Error = LmsError.Of(10031, "class exists") }
                    : new { ListTeacherClass = new List<object>(), Error = LmsError.Of(10034, "class exists, inactive") };
            }
            var created = new SchoolClass
            {
                ClassId = store.NewClassCode(),
                TeacherId = teacher.UserId,
                ClassName = name,
                SubjectId = subject.SubjectId,
                Description = r.Str("Description") ?? "",
                IsActive = true,
                CreationDate = DateTime.Now
            };
            store.Classes.Add(created);
            LmsHost.Log("class " + created.ClassId + " created: " + created.ClassName);
            return ClassList(store, new[] { created });
        }

        /// <summary>Renames or re-describes a class, or moves it to another subject; Error (TE).</summary>
        public static object LMS_TeacherClasstEdit(LmsRequest r)
        {
            var store = r.Store;
            var schoolClass = store.FindClass(r.Int("CLassId"));
            if (schoolClass == null || !schoolClass.IsActive)
            {
                return LmsError.Of(10030, "class not found");
            }
            string name = r.RequireStr("ClassName").Trim();
            string subjectId = r.Str("SubjectId");
            if (!string.IsNullOrEmpty(subjectId) && store.FindSubject(subjectId) == null)
            {
                return LmsError.Of(10008, "subject not found");
            }
            if (store.Classes.Any(c => c != schoolClass && SameId(c.TeacherId, schoolClass.TeacherId) && string.Equals(c.ClassName, name, StringComparison.OrdinalIgnoreCase)))
            {
                return LmsError.Of(10031, "class exists");
            }
            schoolClass.ClassName = name;
            schoolClass.Description = r.Str("Description") ?? schoolClass.Description;
            if (!string.IsNullOrEmpty(subjectId))
            {
                schoolClass.SubjectId = subjectId;
            }
            return LmsError.Ok();
        }

        /// <summary>The teacher closes a class: it leaves the active lists; Error (TE).</summary>
        public static object LMS_TeacherClasstDeactivate(LmsRequest r)
        {
            var store = r.Store;
            var schoolClass = store.FindClass(r.Int("CLassId"));
            if (schoolClass == null || !schoolClass.IsActive)
            {
                return LmsError.Of(10030, "class not found");
            }
            if (!SameId(schoolClass.TeacherId, r.RequireStr("TeacherId")))
            {
                return LmsError.Of(10012, "not the class's teacher");
            }
            schoolClass.IsActive = false;
            store.ClassJoinRequests.Where(j => j.ClassId == schoolClass.ClassId && j.Status == 1).ToList().ForEach(j => j.Status = 3);
            LmsHost.Log("class " + schoolClass.ClassId + " deactivated");
            return LmsError.Ok();
        }

        // ---- a class's students and activities ----

        /// <summary>The class members (ClassStudentDTO).</summary>
        public static object LMS_GetTeacherClassStudent(LmsRequest r)
        {
            var store = r.Store;
            var schoolClass = store.FindClass(r.Int("ClassId"));
            if (schoolClass == null)
            {
                return new { Student = new List<object>(), Error = LmsError.Of(10030, "class not found") };
            }
            var students = store.MembersOf(schoolClass.ClassId)
                .Select(m => new { member = m, user = store.FindUser(m.StudentId) })
                .Where(p => p.user != null)
                .OrderBy(p => p.member.AddDate)
                .Select(p => new
                {
                    StudentId = p.user.UserId,
                    StudentName = p.user.FullName,
                    AvatarImg = p.user.AvatarImage,
                    GradeName = GradeName(store, p.user.StudingYear),
                    AddDate = p.member.AddDate
                })
                .ToList();
            return new { Student = students, Error = LmsError.Ok() };
        }

        /// <summary>A student of the teacher's: the student's classes with this teacher.</summary>
        public static object LMS_GetTeacherClassStudentDetails(LmsRequest r)
        {
            var store = r.Store;
            var student = store.FindUser(r.RequireStr("StudentId"));
            string teacherId = r.RequireStr("TeacherId");
            if (student == null)
            {
                return new { ListStudentClass = new List<object>(), Error = LmsError.Of(10009, "student not found") };
            }
            var classes = store.Classes
                .Where(c => c.IsActive && SameId(c.TeacherId, teacherId) && store.IsMember(c.ClassId, student.UserId))
                .Select(c => new
                {
                    c.ClassId,
                    c.ClassName,
                    c.TeacherId,
                    TeacherName = store.FindUser(c.TeacherId)?.FullName,
                    SubjectName = store.FindSubject(c.SubjectId)?.SubjectName,
                    c.Description,
                    AvatarImage = store.FindUser(c.TeacherId)?.AvatarImage,
                    NoOfStudent = store.MembersOf(c.ClassId).Count,
                    c.IsActive
                })
                .ToList();
            return new
            {
                StudentName = student.FullName,
                GradeName = GradeName(store, student.StudingYear),
                NoOfClasses = classes.Count,
                CurrentClassId = r.Int("ClassId"),
                ListStudentClass = classes,
                Error = LmsError.Ok()
            };
        }

        /// <summary>The teacher takes a student out of a class; Error (TE).</summary>
        public static object LMS_DeleteTeacherClassStudent(LmsRequest r)
        {
            var store = r.Store;
            var schoolClass = store.FindClass(r.Int("ClassId"));
            if (schoolClass == null)
            {
                return LmsError.Of(10030, "class not found");
            }
            string teacherId = r.Str("TeacherId");
            if (!string.IsNullOrEmpty(teacherId) && !SameId(schoolClass.TeacherId, teacherId))
            {
                return LmsError.Of(10012, "not the class's teacher");
            }
            return store.RemoveClassMember(schoolClass.ClassId, r.RequireStr("StudentId"))
                ? LmsError.Ok()
                : LmsError.Of(10033, "not a member of the class");
        }

        /// <summary>The class's activities, each with how many of its students answered (ClassStudentActivityDTO).</summary>
        public static object LMS_GetTeacherClassActivity(LmsRequest r)
        {
            var store = r.Store;
            var schoolClass = store.FindClass(r.Int("ClassId"));
            if (schoolClass == null)
            {
                return new { ListActivity = new List<object>(), Error = LmsError.Of(10030, "class not found") };
            }
            var rows = store.ClassActivities
                .Where(a => a.ClassIds.Contains(schoolClass.ClassId))
                .OrderByDescending(a => a.StartDate)
                .Select(a => ActivityRow(store, a, schoolClass.ClassId, null))
                .ToList();
            return new { ListActivity = rows, Error = LmsError.Ok() };
        }

        /// <summary>
        /// A student's activities in a class, with the student's status and degree
        /// (ClassStudentActivityDTO); used by the student, the teacher and the parent.
        /// </summary>
        public static object LMS_GetStudentClassActivity(LmsRequest r)
        {
            var store = r.Store;
            string studentId = r.RequireStr("StudentId");
            var schoolClass = store.FindClass(r.Int("ClassId"));
            if (schoolClass == null)
            {
                return new { ListActivity = new List<object>(), Error = LmsError.Of(10030, "class not found") };
            }
            var rows = store.StudentActivities
                .Where(s => s.ClassId == schoolClass.ClassId && SameId(s.StudentId, studentId))
                .Select(s => new { row = s, activity = store.FindClassActivity(s.ActivityId) })
                .Where(p => p.activity != null)
                .OrderByDescending(p => p.activity.StartDate)
                .Select(p => ActivityRow(store, p.activity, schoolClass.ClassId, p.row))
                .ToList();
            return new { ListActivity = rows, Error = LmsError.Ok() };
        }

        /// <summary>
        /// A student's progress in one subject (SubjectProgressDTO): the subject's units and
        /// lessons, each lesson's progress being the share of marks the student earned in the
        /// class quizzes on it; StudentPoints and SubjectPoints are the marks earned and possible.
        /// </summary>
        public static object LMS_GetStudentOneSubjectProgressReport(LmsRequest r)
        {
            var store = r.Store;
            var student = store.FindUser(r.RequireStr("UserId"));
            var subject = store.FindSubject(r.RequireStr("SubjectId"));
            if (student == null || subject == null)
            {
                return new { SubjectIndex = new List<object>(), Error = LmsError.Of(student == null ? 10009 : 10008, "not found") };
            }
            var answered = store.StudentActivities
                .Where(s => SameId(s.StudentId, student.UserId) && s.IsQuizAnswered)
                .Select(s => new { row = s, activity = store.FindClassActivity(s.ActivityId) })
                .Where(p => p.activity != null && p.activity.SubjectId == subject.SubjectId)
                .ToList();
            var lessonProgress = answered
                .GroupBy(p => p.activity.LessonId)
                .ToDictionary(g => g.Key, g => 100d * g.Sum(p => p.row.StudentDegree) / Math.Max(1, g.Sum(p => p.activity.QuestionIds.Count)));

            var index = SubjectFields(store, subject, student);
            index["SubjectPoints"] = answered.Sum(p => p.activity.QuestionIds.Count).ToString();
            index["StudentPoints"] = (double)answered.Sum(p => p.row.StudentDegree);
            index["ListUnit"] = store.Units.Where(u => u.SubjectId == subject.SubjectId).OrderBy(u => u.UnitSort)
                .Select(u => UnitRow(store, u, lessonProgress)).ToList();
            return new { SubjectIndex = new[] { index }, Error = LmsError.Ok() };
        }

        // ---- the student's classes ----

        /// <summary>The student's active classes (ClassDto.ListStudentClass).</summary>
        public static object LMS_GetStudentClass(LmsRequest r)
        {
            var store = r.Store;
            string studentId = r.RequireStr("StudentId");
            var classes = store.Classes
                .Where(c => c.IsActive && store.IsMember(c.ClassId, studentId))
                .Select(c => new
                {
                    c.ClassId,
                    c.ClassName,
                    c.TeacherId,
                    TeacherName = store.FindUser(c.TeacherId)?.FullName,
                    c.Description,
                    c.IsActive,
                    AvatarImage = store.FindUser(c.TeacherId)?.AvatarImage
                })
                .ToList();
            return new { ListStudentClass = classes, Error = LmsError.Ok() };
        }

        /// <summary>The class with this code, with the student's state in it (StudentClassDto).</summary>
        public static object LMS_SearchClass(LmsRequest r)
        {
            var store = r.Store;
            var schoolClass = store.FindClass(r.Int("ClassId"));
            if (schoolClass == null || !schoolClass.IsActive)
            {
                return new { Class = new List<object>(), Error = LmsError.Of(10030, NoClassWithCode) };
            }
            return SearchResult(store, new[] { schoolClass }, r.Str("UserId"), 10030, NoClassWithCode);
        }

        /// <summary>The active classes of teachers whose name holds the text or whose mobile is it.</summary>
        public static object LMS_SearchClassByTeacher(LmsRequest r)
        {
            var store = r.Store;
            string text = r.RequireStr("TecherNameOrMobile").Trim();
            var teachers = store.Users
                .Where(u => u.UserRole == 3 && ((u.FullName ?? "").Contains(text, StringComparison.OrdinalIgnoreCase) || u.MobileNumber == text))
                .Select(u => u.UserId)
                .ToList();
            return SearchResult(store, store.Classes.Where(c => c.IsActive && teachers.Any(t => SameId(t, c.TeacherId))), r.Str("UserId"), 10042, "لا يوجد فصول دراسية لهذا المدرس");
        }

        /// <summary>The active classes of a subject.</summary>
        public static object LMS_SearchClassBySubject(LmsRequest r)
        {
            var store = r.Store;
            string subjectId = r.RequireStr("Subject");
            return SearchResult(store, store.Classes.Where(c => c.IsActive && c.SubjectId == subjectId), r.Str("UserId"), 10033, "لا يوجد فصول دراسية لهذه المادة");
        }

        /// <summary>
        /// The grade's subjects to search classes by, and the subjects of the student's classes
        /// (SearchClassSubjectsDTO, which has no Error).
        /// </summary>
        public static object LMS_GetSearchSubject(LmsRequest r)
        {
            var store = r.Store;
            int grade = r.Int("grade");
            string userId = r.Str("UserId");
            var gradeSubjects = store.Subjects.Where(s => s.Grade == grade).OrderBy(s => s.Term).Select(s =>
            {
                // The search's Gradesubject reads SubjectPoints as a number.
                var row = SubjectFields(store, s, store.FindUser(userId));
                row["SubjectPoints"] = int.Parse((string)row["SubjectPoints"]);
                return row;
            }).ToList();
            var studentSubjects = store.Classes
                .Where(c => c.IsActive && !string.IsNullOrEmpty(userId) && store.IsMember(c.ClassId, userId))
                .Select(c => c.SubjectId).Distinct().ToList();
            return new { StudentSubjects = studentSubjects, GradeSubjects = gradeSubjects };
        }

        /// <summary>
        /// The student asks to join a class: a pending request the class's teacher answers.
        /// 10003 already a member, 10016 a request is pending (ClassDto.Error).
        /// </summary>
        public static object LMS_StudentClassInvitation(LmsRequest r)
        {
            var store = r.Store;
            var student = store.FindUser(r.RequireStr("StudentId"));
            var schoolClass = store.FindClass(r.Int("ClassId"));
            if (student == null || student.UserRole != 1)
            {
                return new { Error = LmsError.Of(10012, "not a student") };
            }
            if (schoolClass == null || !schoolClass.IsActive)
            {
                return new { Error = LmsError.Of(10030, "class not found") };
            }
            if (store.IsMember(schoolClass.ClassId, student.UserId))
            {
                return new { Error = LmsError.Of(10003, "already a member") };
            }
            if (store.ClassJoinRequests.Any(j => j.ClassId == schoolClass.ClassId && SameId(j.StudentId, student.UserId) && j.Status == 1))
            {
                return new { Error = LmsError.Of(10016, "request already sent") };
            }
            store.ClassJoinRequests.Add(new ClassJoinRequest
            {
                RequestId = store.ClassJoinRequests.Select(j => j.RequestId).DefaultIfEmpty(0).Max() + 1,
                ClassId = schoolClass.ClassId,
                StudentId = student.UserId,
                Status = 1,
                RequestDate = DateTime.Now
            });
            // The teacher answers it among the invitations.
            store.AddInvitation(2, student.UserId, schoolClass.TeacherId, schoolClass.ClassId.ToString());
            LmsHost.Log("join request: " + student.FullName + " -> class " + schoolClass.ClassId);
            return new { Error = LmsError.Ok() };
        }

        /// <summary>The student leaves a class; Error (TE).</summary>
        public static object LMS_StudentClassExit(LmsRequest r)
        {
            var store = r.Store;
            return store.RemoveClassMember(r.Int("ClassId"), r.RequireStr("StudentId"))
                ? LmsError.Ok()
                : LmsError.Of(10033, "not a member of the class");
        }

        /// <summary>
        /// A student's activity row moves on (2 opened, 3 done); it never goes back; Error (TE).
        /// </summary>
        public static object LMS_UpdateStudentActivityStatus(LmsRequest r)
        {
            var store = r.Store;
            var row = store.FindStudentActivity(r.Int("StudentActivityId"));
            int status = r.Int("Status");
            if (row == null)
            {
                return LmsError.Of(10017, "activity not found");
            }
            if (status < 1 || status > 3)
            {
                return LmsError.Of(10002, "bad status");
            }
            row.Status = Math.Max(row.Status, status);
            return LmsError.Ok();
        }

        // ---- class quizzes ----

        /// <summary>
        /// Opens a class quiz for the student as a new attempt (QuizVM; Duration in seconds).
        /// QuizId 0: no such quiz for this student, or it is answered or over.
        /// </summary>
        public static object LMS_OpenStudentClassQuiz(LmsRequest r)
        {
            var store = r.Store;
            string studentId = r.RequireStr("StudentId");
            int quizId = r.Int("QuizId");
            var activity = store.ClassActivities.FirstOrDefault(a => a.ActivityTypeId == 1 && a.ContentId == quizId);
            var row = activity == null ? null : store.StudentActivities.FirstOrDefault(s => s.ActivityId == activity.ActivityId && SameId(s.StudentId, studentId));
            if (activity == null || row == null)
            {
                return new { QuizId = 0, Error = LmsError.Of(10007, "quiz not found") };
            }
            if (row.IsQuizAnswered || activity.EndDate < DateTime.Now)
            {
                return new { QuizId = 0, Error = LmsError.Of(10017, "quiz answered or over") };
            }
            var attempt = new ClassQuizAttempt
            {
                QuizUserId = store.ClassQuizAttempts.Select(a => a.QuizUserId).DefaultIfEmpty(70000).Max() + 1,
                ActivityId = activity.ActivityId,
                StudentId = studentId,
                StudentActivityId = row.StudentActivityId,
                OpenDate = DateTime.Now
            };
            store.ClassQuizAttempts.Add(attempt);
            row.Status = Math.Max(row.Status, 2);
            var lesson = store.Lessons.FirstOrDefault(l => l.LessonId == activity.LessonId);
            return new
            {
                QuizId = activity.ContentId,
                attempt.QuizUserId,
                activity.SubjectId,
                UnitId = lesson?.UnitId ?? 0,
                activity.LessonId,
                Duration = activity.Duration,
                QuizDegree = activity.QuestionIds.Count,
                StudentDegree = 0,
                ListQuestion = QuizQuestions(store, activity, questionId => 0),
                Error = LmsError.Ok()
            };
        }

        /// <summary>
        /// The class-quiz side of LMS_SubmitQuizAnswer (QuizOps), when a StudentActivityId is given:
        /// the server scores the answers (GetQuizAnswer: the app's QuizAnswer as JSON) against the
        /// correct choices itself and records the degree on the student's activity row; Error (TE).
        /// </summary>
        internal static object SubmitClassQuiz(LmsRequest r)
        {
            var store = r.Store;
            string userId = r.RequireStr("UserId");
            int studentActivityId = r.Int("StudentActivityId");
            SubmittedQuiz answer;
            try
            {
                answer = System.Text.Json.JsonSerializer.Deserialize<SubmittedQuiz>(r.RequireStr("GetQuizAnswer"),
                    new System.Text.Json.JsonSerializerOptions { PropertyNameCaseInsensitive = true });
            }
            catch (System.Text.Json.JsonException)
            {
                throw new LmsBadParameterException("GetQuizAnswer");
            }
            var attempt = store.ClassQuizAttempts.FirstOrDefault(a => a.QuizUserId == answer.QuizUserId);
            if (studentActivityId <= 0 || attempt == null || attempt.StudentActivityId != studentActivityId)
            {
                return LmsError.Of(10007, "quiz not found");
            }
            var answers = (answer.ListQuestionsAnswer ?? new List<QuizAnswer>()).ToList();
            if (!store.SubmitClassQuiz(answer.QuizUserId, userId, answers, answer.TimeSpent))
            {
                return LmsError.Of(10003, "quiz already submitted");
            }
            LmsHost.Log("class quiz " + attempt.ActivityId + " scored " + attempt.Degree + " for " + userId);
            return LmsError.Ok();
        }

        /// <summary>The app's QuizAnswer as the submit sends it.</summary>
        private sealed class SubmittedQuiz
        {
            public int QuizUserId { get; set; }
            public List<QuizAnswer> ListQuestionsAnswer { get; set; }
            public int TimeSpent { get; set; }
            public int QuizDegree { get; set; }
        }

        // ---- assignments ----

        /// <summary>
        /// An assignment with the student's reply (StudentAssignmentDetailsDTO); for the student,
        /// and for the teacher reading a student's reply.
        /// </summary>
        public static object LMS_GetStudentClassAssignmentDetails(LmsRequest r)
        {
            var store = r.Store;
            string studentId = r.RequireStr("StudentId");
            int assignmentId = r.Int("AssignmentId");
            int activityId = r.Int("ActivityId");
            var activity = store.ClassActivities.FirstOrDefault(a => a.ActivityTypeId == 2 && (a.ContentId == assignmentId || a.ActivityId == activityId));
            if (activity == null)
            {
                return new { Error = LmsError.Of(10017, "assignment not found") };
            }
            var row = store.StudentActivities.FirstOrDefault(s => s.ActivityId == activity.ActivityId && SameId(s.StudentId, studentId));
            return new
            {
                AssignmentId = activity.ContentId,
                AssTitle = activity.Name,
                AssDescription = activity.Description,
                AssAttachment = activity.Attachment,
                ReplyAttachment = row?.ReplyAttachment,
                ReplyComment = row?.ReplyComment,
                AttachmentExtension = activity.AttachmentExtension,
                Error = LmsError.Ok()
            };
        }

        /// <summary>
        /// The student's reply: the comment and the file (base64, stored under /media/ and kept by
        /// its URL); the row becomes done (GlobalError, whose message the app shows).
        /// </summary>
        public static object LMS_StudentAssignmentReply(LmsRequest r)
        {
            var store = r.Store;
            string studentId = r.RequireStr("StudentId");
            var row = store.FindStudentActivity(r.Int("StudentActivityId"));
            var activity = row == null ? null : store.FindClassActivity(row.ActivityId);
            if (row == null || activity == null || activity.ActivityTypeId != 2 || !ClassesSame(row.StudentId, studentId))
            {
                return Global(10017, "assignment not found");
            }
            string comment = r.Str("Comment")?.Trim();
            string file = r.Str("Attachement");
            string extension = (r.Str("AttachmentType") ?? "").Trim().TrimStart('.').ToLowerInvariant();
            if (string.IsNullOrEmpty(comment) && string.IsNullOrEmpty(file))
            {
                return Global(10002, "write a comment or attach a file");
            }
            if (!string.IsNullOrEmpty(file))
            {
                string url = StoreUpload("reply-" + row.StudentActivityId, file, extension, out var error);
                if (url == null)
                {
                    return Global(error.ErrorCode, error.ErrorMessage);
                }
                row.ReplyAttachment = url;
                row.ReplyExtension = extension;
            }
            row.ReplyComment = comment;
            row.ReplyDate = DateTime.Now;
            row.Status = 3;
            row.IsQuizAnswered = true;
            return Global(0, "تم إرسال حل الواجب بنجاح");
        }

        private static object Global(int code, string message)
        {
            return new { ErrorCode = code, ErrorMessage = message, Description = "", Comment = "" };
        }

        private static bool ClassesSame(string a, string b)
        {
            return SameId(a, b);
        }

        /// <summary>
        /// Classes as the search shows them (ClassSearch), each with the student's state: 0 new,
        /// 1 request pending, 2 member, 3 request rejected. No class: the given error code.
        /// </summary>
        private static object SearchResult(LmsStore store, IEnumerable<SchoolClass> classes, string userId, int noneCode, string noneMessage)
        {
            var rows = classes.Select(c =>
            {
                int status = 0;
                var request = store.ClassJoinRequests.LastOrDefault(j => j.ClassId == c.ClassId && SameId(j.StudentId, userId));
                if (!string.IsNullOrEmpty(userId) && store.IsMember(c.ClassId, userId))
                {
                    status = 2;
                }
                else if (request != null && request.Status != 2)
                {
                    status = request.Status;
                }
                var teacher = store.FindUser(c.TeacherId);
                return new
                {
                    c.ClassId,
                    c.ClassName,
                    c.TeacherId,
                    TeacherName = teacher?.FullName,
                    c.Description,
                    AvatarImg = teacher?.AvatarImage,
                    Status = new { StatusId = status, StatusName = StatusNames[status] }
                };
            }).ToList();
            return rows.Count == 0
                ? new { Class = rows, Error = LmsError.Of(noneCode, noneMessage) }
                : new { Class = rows, Error = LmsError.Ok() };
        }

        private static readonly string[] StatusNames = { "New", "Append", "Joined", "Rejected" };

        // The search shows the server's message when nothing is found.
        private const string NoClassWithCode = "لا يوجد فصل دراسي بهذا الكود";

        // ---- the teacher's quizzes and assignments ----

        /// <summary>The teacher's quizzes, newest first (QuizActivityDTO).</summary>
        public static object LMS_GetTeacherQuizList(LmsRequest r)
        {
            var store = r.Store;
            var quizzes = TeacherActivities(r, 1)
                .Select(a => new
                {
                    a.ActivityId,
                    QuiztDate = a.StartDate,
                    a.Name,
                    a.Description,
                    QuizId = a.ContentId,
                    NoOfStudents = store.StudentActivities.Count(s => s.ActivityId == a.ActivityId),
                    IsQuiz = true,
                    IsAssigment = false
                })
                .ToList();
            return new { ListQuiz = quizzes, Error = LmsError.Ok() };
        }

        /// <summary>
        /// The subject's lessons that have a quiz (their quiz learning object and questions);
        /// none: 10032 (QuizLessonDTO).
        /// </summary>
        public static object LMS_GetTeacherQuizSubjectLesson(LmsRequest r)
        {
            var store = r.Store;
            string subjectId = r.RequireStr("SubjectId");
            var lessons = store.Units.Where(u => u.SubjectId == subjectId).OrderBy(u => u.UnitSort)
                .SelectMany(u => store.Lessons.Where(l => l.UnitId == u.UnitId).OrderBy(l => l.LessonSort))
                .Select(l => new { lesson = l, quiz = store.LearningObjects.FirstOrDefault(o => o.LessonId == l.LessonId && o.Type == 9) })
                .Where(p => p.quiz != null && store.Questions.Any(q => q.LessonId == p.lesson.LessonId))
                .Select(p => new
                {
                    LOId = p.quiz.Id,
                    p.lesson.LessonType,
                    itemName = p.lesson.LessonTitle,
                    p.lesson.LessonId,
                    p.lesson.UnitId
                })
                .ToList();
            return lessons.Count == 0
                ? new { ListLesson = lessons, Error = LmsError.Of(10032, "no quizzes in this subject") }
                : new { ListLesson = lessons, Error = LmsError.Ok() };
        }

        /// <summary>
        /// A quiz for classes (SendTo: class ids joined with ";"): the questions of the quiz
        /// learning object's lesson, one mark each; every student of the classes gets a row of it
        /// (QuizVM's QuizId and Error).
        /// </summary>
        public static object LMS_TeacherQuizCreate(LmsRequest r)
        {
            var store = r.Store;
            var teacher = Teacher(store, r.RequireStr("TeacheId"));
            var quizObject = store.LearningObjects.FirstOrDefault(o => o.Id == r.Int("LOId") && o.Type == 9);
            var questions = quizObject == null ? new List<int>() : store.Questions.Where(q => q.LessonId == quizObject.LessonId).Select(q => q.QuestionId).ToList();
            var error = CheckNewActivity(store, r, teacher, out var classIds, out var start, out var end);
            if (error == null && questions.Count == 0)
            {
                error = LmsError.Of(10032, "no quiz for this lesson");
            }
            if (error != null)
            {
                return new { QuizId = 0, Error = error };
            }
            var activity = store.AddClassActivity(new ClassActivity
            {
                ActivityTypeId = 1,
                TeacherId = teacher.UserId,
                Name = r.RequireStr("QuizTitle").Trim(),
                Description = r.Str("QuizDescription") ?? "",
                SubjectId = store.SubjectOfLesson(quizObject.LessonId)?.SubjectId,
                LessonId = quizObject.LessonId,
                LOId = quizObject.Id,
                QuestionIds = questions,
                Duration = 120 * questions.Count,
                ClassIds = classIds,
                StartDate = start,
                EndDate = end
            });
            LmsHost.Log("quiz " + activity.ActivityId + " created for classes " + string.Join(";", classIds));
            return new { QuizId = activity.ContentId, Error = LmsError.Ok() };
        }

        /// <summary>
        /// Each student's result of a quiz or an assignment (QuizResultDTO). QuizStatus: 0 not
        /// opened, 2 opened, 3 done.
        /// </summary>
        public static object LMS_GetTeacherActivityResult(LmsRequest r)
        {
            var store = r.Store;
            var activity = store.FindClassActivity(r.Int("ActivityId"));
            if (activity == null)
            {
                return new { ListStudentResult = new List<object>(), Error = LmsError.Of(10017, "activity not found") };
            }
            var results = store.StudentActivities
                .Where(s => s.ActivityId == activity.ActivityId)
                .Select(s => new { row = s, user = store.FindUser(s.StudentId), schoolClass = store.FindClass(s.ClassId) })
                .Where(p => p.user != null)
                .Select(p => new
                {
                    StudentId = p.user.UserId,
                    StudentName = p.user.FullName,
                    p.user.AvatarImage,
                    p.row.ClassId,
                    p.schoolClass?.ClassName,
                    p.row.StudentDegree,
                    QuizDegree = activity.QuestionIds.Count,
                    p.row.QuizUserId,
                    QuizStatus = p.row.Status == 1 ? 0 : p.row.Status,
                    FullDegree = p.row.IsQuizAnswered && activity.ActivityTypeId == 1 ? p.row.StudentDegree + " / " + activity.QuestionIds.Count : "",
                    AssignmentId = activity.ActivityTypeId == 2 ? activity.ContentId : 0,
                    ReplyDate = p.row.ReplyDate ?? activity.StartDate
                })
                .ToList();
            return new { ListStudentResult = results, Error = LmsError.Ok() };
        }

        /// <summary>
        /// The class-quiz side of LMS_GetStudentQuizResultDetails (QuizOps), when an ActivityId is
        /// given: a student's submitted class quiz, with the student's choices (QuizVM).
        /// </summary>
        internal static object ClassQuizResultDetails(LmsRequest r)
        {
            var store = r.Store;
            var attempt = store.ClassQuizAttempts.FirstOrDefault(a => a.QuizUserId == r.Int("QuizUserId") && a.ActivityId == r.Int("ActivityId"));
            var activity = attempt == null ? null : store.FindClassActivity(attempt.ActivityId);
            if (attempt == null || activity == null || !attempt.Submitted)
            {
                return new { QuizId = 0, Error = LmsError.Of(10007, "quiz not found") };
            }
            return new
            {
                QuizId = activity.ContentId,
                attempt.QuizUserId,
                activity.SubjectId,
                activity.LessonId,
                Duration = activity.Duration,
                QuizDegree = activity.QuestionIds.Count,
                StudentDegree = attempt.Degree,
                ListQuestion = QuizQuestions(store, activity,
                    questionId => attempt.Answers.FirstOrDefault(a => a.QuestionId == questionId)?.UserChoice ?? 0),
                Error = LmsError.Ok()
            };
        }

        /// <summary>The teacher's assignments, newest first (AssignmentDTO).</summary>
        public static object LMS_GetTeacherAssList(LmsRequest r)
        {
            var store = r.Store;
            var assignments = TeacherActivities(r, 2)
                .Select(a => new
                {
                    a.ActivityId,
                    AssDate = a.StartDate,
                    a.Name,
                    a.Description,
                    AssId = a.ContentId,
                    NoOfStudents = store.StudentActivities.Count(s => s.ActivityId == a.ActivityId)
                })
                .ToList();
            return new { ListAss = assignments, Error = LmsError.Ok() };
        }

        /// <summary>
        /// An assignment for classes with its attachment (base64, stored under /media/); every
        /// student of the classes gets a row of it (AssignmentActivityDTO).
        /// </summary>
        public static object LMS_TeacherAssignmentCreate(LmsRequest r)
        {
            var store = r.Store;
            var teacher = Teacher(store, r.RequireStr("TeacheId"));
            var error = CheckNewActivity(store, r, teacher, out var classIds, out var start, out var end);
            string subjectId = r.Str("SubjectId");
            if (error == null && !string.IsNullOrEmpty(subjectId) && store.FindSubject(subjectId) == null)
            {
                error = LmsError.Of(10008, "subject not found");
            }
            string attachment = null;
            string extension = (r.Str("AttachmentType") ?? "").Trim().TrimStart('.').ToLowerInvariant();
            if (error == null && !string.IsNullOrEmpty(r.Str("Attachement")))
            {
                attachment = StoreUpload("assignment", r.Str("Attachement"), extension, out error);
            }
            if (error != null)
            {
                return new { Error = Global(error.ErrorCode, error.ErrorMessage) };
            }
            var activity = store.AddClassActivity(new ClassActivity
            {
                ActivityTypeId = 2,
                TeacherId = teacher.UserId,
                Name = r.RequireStr("AssTitle").Trim(),
                Description = r.Str("AssDescription") ?? "",
                SubjectId = string.IsNullOrEmpty(subjectId) ? store.FindClass(classIds[0])?.SubjectId : subjectId,
                Attachment = attachment,
                AttachmentExtension = attachment == null ? null : extension,
                ClassIds = classIds,
                StartDate = start,
                EndDate = end
            });
            LmsHost.Log("assignment " + activity.ActivityId + " created for classes " + string.Join(";", classIds));
            return new
            {
                StudentActivity = new
                {
                    activity.ActivityId,
                    Owner = teacher.UserId,
                    ActivityType = "واجب",
                    activity.StartDate,
                    activity.EndDate,
                    activity.LOId,
                    activity.Name,
                    activity.Description,
                    QuizOrHomeworkId = activity.ContentId,
                    activity.ActivityTypeId,
                    LMSClassStudentActivities = new object[0]
                },
                Error = Global(0, "تم إرسال الواجب")
            };
        }

        /// <summary>
        /// How many quizzes (ActivityTypeId 1) or assignments (2) the teacher made in each month,
        /// oldest first (TeacherReportDTO).
        /// </summary>
        public static object LMS_GetTeacherMonthlyActivity(LmsRequest r)
        {
            var months = TeacherActivities(r, r.Int("ActivityTypeId"))
                .GroupBy(a => new { a.CreationDate.Year, a.CreationDate.Month })
                .OrderBy(g => g.Key.Year).ThenBy(g => g.Key.Month)
                .Select(g => new { Month = MonthNames[g.Key.Month - 1] + " " + g.Key.Year, NumberOfAssignments = g.Count() })
                .ToList();
            return new { ListActivity = months, Error = LmsError.Ok() };
        }

        private static readonly string[] MonthNames =
        {
            "يناير", "فبراير", "مارس", "إبريل", "مايو", "يونيو", "يوليو", "أغسطس", "سبتمبر", "أكتوبر", "نوفمبر", "ديسمبر"
        };

        /// <summary>The activities of a type (1 quiz, 2 assignment) of the request's TeacherId, newest first.</summary>
        private static IEnumerable<ClassActivity> TeacherActivities(LmsRequest r, int activityTypeId)
        {
            string teacherId = r.RequireStr("TeacherId");
            return r.Store.ClassActivities
                .Where(a => a.ActivityTypeId == activityTypeId && SameId(a.TeacherId, teacherId))
                .OrderByDescending(a => a.CreationDate);
        }

        /// <summary>
        /// The checks of a new quiz or assignment: a teacher, classes of the teacher's (SendTo), and
        /// dates (MM/dd/yyyy, or dd/MM/yyyy) with the end not before the start. Null when all hold.
        /// </summary>
        private static LmsError CheckNewActivity(LmsStore store, LmsRequest r, User teacher, out List<int> classIds, out DateTime start, out DateTime end)
        {
            classIds = Ids(r.Str("SendTo")).Select(id => int.TryParse(id, out int n) ? n : -1).ToList();
            start = end = default;
            if (teacher == null)
            {
                return LmsError.Of(10012, "not a teacher");
            }
            if (classIds.Count == 0)
            {
                return LmsError.Of(10033, "no class chosen");
            }
            var owned = classIds.Select(store.FindClass).ToList();
            if (owned.Any(c => c == null || !c.IsActive || !SameId(c.TeacherId, teacher.UserId)))
            {
                return LmsError.Of(10030, "class not found");
            }
            string[] formats = { "MM/dd/yyyy", "M/d/yyyy", "dd/MM/yyyy" };
            var culture = System.Globalization.CultureInfo.InvariantCulture;
            if (!DateTime.TryParseExact(r.RequireStr("StartDate"), formats, culture, System.Globalization.DateTimeStyles.None, out start)
                || !DateTime.TryParseExact(r.RequireStr("EndDate"), formats, culture, System.Globalization.DateTimeStyles.None, out end))
            {
                return LmsError.Of(10002, "bad date");
            }
            end = end.Date.AddDays(1).AddSeconds(-1);
            if (end < start)
            {
                return LmsError.Of(10002, "the end is before the start");
            }
            return null;
        }

        /// <summary>
        /// Stores an uploaded file (base64) under the media folder the server serves and returns
        /// its URL; null with the error when it is not base64 or has no usable type.
        /// </summary>
        private static string StoreUpload(string prefix, string base64, string extension, out LmsError error)
        {
            error = null;
            byte[] bytes;
            try
            {
                bytes = Convert.FromBase64String(base64);
            }
            catch (FormatException)
            {
                error = LmsError.Of(10002, "the attachment is not base64");
                return null;
            }
            if (extension.Length == 0 || !extension.All(char.IsLetterOrDigit))
            {
                error = LmsError.Of(10002, "bad attachment type");
                return null;
            }
            string name = prefix + "-" + Guid.NewGuid().ToString("N").Substring(0, 12) + "." + extension;
            string folder = System.IO.Path.Combine(AppContext.BaseDirectory, "media");
            System.IO.Directory.CreateDirectory(folder);
            System.IO.File.WriteAllBytes(System.IO.Path.Combine(folder, name), bytes);
            LmsHost.Log("stored upload " + name + " (" + bytes.Length + " bytes)");
            return LmsHost.UrlFromArgs(Array.Empty<string>()).TrimEnd('/') + "/media/" + name;
        }

        // ---- rows in the app's shapes ----

        private static object ClassList(LmsStore store, IEnumerable<SchoolClass> classes)
        {
            var rows = classes.OrderBy(c => c.CreationDate).Select(c => new
            {
                c.ClassId,
                c.TeacherId,
                c.ClassName,
                SubjectName = store.FindSubject(c.SubjectId)?.SubjectName,
                c.SubjectId,
                c.Description,
                StudentNo = store.MembersOf(c.ClassId).Count,
                c.IsActive
            }).ToList();
            return new { ListTeacherClass = rows, Error = LmsError.Ok() };
        }

        /// <summary>A class quiz's questions as the app reads them, with the student's choice of each.</summary>
        private static object QuizQuestions(LmsStore store, ClassActivity activity, Func<int, int> userChoice)
        {
            return activity.QuestionIds
                .Select(id => store.Questions.FirstOrDefault(q => q.QuestionId == id))
                .Where(q => q != null)
                .Select(q => new
                {
                    q.QuestionId,
                    q.QuestionType,
                    q.QuestionText,
                    ImageExtension = "",
                    q.CorrectChoice,
                    UserChoice = userChoice(q.QuestionId),
                    q.Hint,
                    q.ListChoice
                })
                .ToList();
        }

        /// <summary>
        /// A Listactivity row; with a student's row, that student's status, degree and answer
        /// state, else the number of the class's students who did it.
        /// </summary>
        internal static object ActivityRow(LmsStore store, ClassActivity a, int classId, StudentActivity row)
        {
            var subject = store.FindSubject(a.SubjectId);
            var lesson = store.Lessons.FirstOrDefault(l => l.LessonId == a.LessonId);
            var rows = store.StudentActivities.Where(s => s.ActivityId == a.ActivityId && s.ClassId == classId).ToList();
            int fullDegree = a.ActivityTypeId == 1 ? a.QuestionIds.Count : 0;
            return new
            {
                a.ActivityId,
                a.ActivityTypeId,
                ActivityType = a.ActivityTypeId == 1 ? "اختبار" : "واجب",
                ActivityName = a.Name,
                a.Description,
                SubjectName = subject?.SubjectName,
                StudentCount = row == null ? rows.Count(s => s.Status == 3) + "/" + rows.Count : "",
                Subject = a.SubjectId,
                StudentActivityId = row?.StudentActivityId ?? 0,
                LessonName = lesson?.LessonTitle,
                a.LessonId,
                a.StartDate,
                a.EndDate,
                ActivityStatus = row?.Status ?? 0,
                QuizOrHomeworkId = a.ContentId,
                a.LOId,
                IsQuizAnswered = row?.IsQuizAnswered ?? false,
                StudentDegree = row?.StudentDegree ?? 0,
                ActivityDegree = fullDegree,
                Premium = store.FindLO(a.LOId)?.Premium ?? false,
                FullDegree = a.ActivityTypeId != 1 ? "" : row == null ? fullDegree.ToString() : row.IsQuizAnswered ? row.StudentDegree + " / " + fullDegree : "-"
            };
        }

        /// <summary>
        /// The app's Subject fields as LearningOps.SubjectJson gives them for the user
        /// (IconBackground without its '#', SubjectPoints as text, at least 1).
        /// </summary>
        internal static Dictionary<string, object> SubjectFields(LmsStore store, Subject s, User user = null)
        {
            var row = LearningOps.SubjectJson(store, user, s);
            row["IconBackground"] = (s.IconBackground ?? "").TrimStart('#');
            row["SubjectPoints"] = Math.Max(store.ObjectsOf(s).Sum(o => o.LoPoints), 1).ToString();
            return row;
        }

        internal static Dictionary<string, object> SubjectRow(LmsStore store, Subject s)
        {
            return SubjectFields(store, s);
        }

        private static object UnitRow(LmsStore store, Unit u, Dictionary<int, double> lessonProgress)
        {
            return new
            {
                u.UnitId,
                u.UnitSort,
                u.UnitType,
                u.UnitNo,
                u.DisplayName,
                u.UnitTitle,
                ListLesson = store.Lessons.Where(l => l.UnitId == u.UnitId).OrderBy(l => l.LessonSort).Select(l => new
                {
                    l.LessonId,
                    l.DisplayName,
                    l.LessonSort,
                    l.LessonTitle,
                    l.LessonType,
                    Progress = lessonProgress != null && lessonProgress.TryGetValue(l.LessonId, out double p) ? Math.Round(p, 1) : 0d
                }).ToList()
            };
        }

        internal static string GradeName(LmsStore store, int grade)
        {
            return store.FindGrade(grade)?.Name ?? "";
        }

        private static User Teacher(LmsStore store, string userId)
        {
            var user = store.FindUser(userId);
            return user != null && user.UserRole == 3 ? user : null;
        }

        private static void AddTaughtSubjects(LmsStore store, string teacherId, IEnumerable<string> subjectIds)
        {
            foreach (string id in subjectIds.Where(id => !store.TeacherSubjects.Any(t => SameId(t.TeacherId, teacherId) && t.SubjectId == id)))
            {
                store.TeacherSubjects.Add(new TeacherSubject { TeacherId = teacherId, SubjectId = id });
            }
        }

        internal static List<string> Ids(string joined)
        {
            return (joined ?? "").Split(';', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries).Distinct().ToList();
        }

        internal static bool SameId(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }
    }
}
