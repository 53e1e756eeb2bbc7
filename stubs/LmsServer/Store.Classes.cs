// Replacement server for the app's ASMX web service: the classes area's data. Real work: the
// subjects each teacher teaches, classes with their codes, members and join requests, class
// activities (quizzes and assignments) with a row per student, and the class quiz attempts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace LmsServer
{
    /// <summary>A subject a teacher teaches.</summary>
    public class TeacherSubject
    {
        public string TeacherId { get; set; }
        public string SubjectId { get; set; }
    }

    /// <summary>
    /// A teacher's class. ClassId is also the code students join with (a six-digit number the
    /// server picks).
    /// </summary>
    public class SchoolClass
    {
        public int ClassId { get; set; }
        public string TeacherId { get; set; }
        public string ClassName { get; set; }
        public string SubjectId { get; set; }
        public string Description { get; set; }
        public bool IsActive { get; set; } = true;
        public DateTime CreationDate { get; set; }
    }

    public class ClassMember
    {
        public int ClassId { get; set; }
        public string StudentId { get; set; }
        public DateTime AddDate { get; set; }
    }

    /// <summary>
    /// A student's request to join a class, which the class's teacher answers. Status is what the
    /// class search reports to the student: 1 pending, 2 accepted, 3 rejected.
    /// </summary>
    public class ClassJoinRequest
    {
        public int RequestId { get; set; }
        public int ClassId { get; set; }
        public string StudentId { get; set; }
        public int Status { get; set; } = 1;
        public DateTime RequestDate { get; set; }
    }

    /// <summary>
    /// A quiz (ActivityTypeId 1) or an assignment (2) a teacher sent to one or more classes.
    /// ContentId is the quiz's or assignment's own id (the app's QuizOrHomeworkId); a quiz asks
    /// QuestionIds, one mark each.
    /// </summary>
    public class ClassActivity
    {
        public int ActivityId { get; set; }
        public int ActivityTypeId { get; set; }
        public int ContentId { get; set; }
        public string TeacherId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string SubjectId { get; set; }
        public int LessonId { get; set; }
        public int LOId { get; set; }
        public List<int> QuestionIds { get; set; } = new List<int>();
        public int Duration { get; set; }
        public string Attachment { get; set; }
        public string AttachmentExtension { get; set; }
        public List<int> ClassIds { get; set; } = new List<int>();
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public DateTime CreationDate { get; set; }
    }

    /// <summary>
    /// One student's row of a class activity. Status: 1 new, 2 opened, 3 done (quiz answered or
    /// assignment replied).
    /// </summary>
    public class StudentActivity
    {
        public int StudentActivityId { get; set; }
        public int ActivityId { get; set; }
        public int ClassId { get; set; }
        public string StudentId { get; set; }
        public int Status { get; set; } = 1;
        public bool IsQuizAnswered { get; set; }
        public int StudentDegree { get; set; }
        public int QuizUserId { get; set; }
        public string ReplyComment { get; set; }
        public string ReplyAttachment { get; set; }
        public string ReplyExtension { get; set; }
        public DateTime? ReplyDate { get; set; }
    }

    public class QuizAnswer
    {
        public int QuestionId { get; set; }
        public int UserChoice { get; set; }
    }

    /// <summary>A student's attempt at a class quiz; Degree is scored by the server.</summary>
    public class ClassQuizAttempt
    {
        public int QuizUserId { get; set; }
        public int ActivityId { get; set; }
        public string StudentId { get; set; }
        public int StudentActivityId { get; set; }
        public bool Submitted { get; set; }
        public int Degree { get; set; }
        public int TimeSpent { get; set; }
        public List<QuizAnswer> Answers { get; set; } = new List<QuizAnswer>();
        public DateTime OpenDate { get; set; }
    }

    public partial class LmsStore
    {
        public List<TeacherSubject> TeacherSubjects { get; set; } = new List<TeacherSubject>();
        public List<SchoolClass> Classes { get; set; } = new List<SchoolClass>();
        public List<ClassMember> ClassMembers { get; set; } = new List<ClassMember>();
        public List<ClassJoinRequest> ClassJoinRequests { get; set; } = new List<ClassJoinRequest>();
        public List<ClassActivity> ClassActivities { get; set; } = new List<ClassActivity>();
        public List<StudentActivity> StudentActivities { get; set; } = new List<StudentActivity>();
        public List<ClassQuizAttempt> ClassQuizAttempts { get; set; } = new List<ClassQuizAttempt>();

        private readonly Random classCodes = new Random();

        public SchoolClass FindClass(int classId)
        {
            return Classes.FirstOrDefault(c => c.ClassId == classId);
        }

        /// <summary>A new class code: six digits, not used by another class.</summary>
        public int NewClassCode()
        {
            int code;
            do
            {
                code = classCodes.Next(100000, 1000000);
            }
            while (FindClass(code) != null);
            return code;
        }

        public bool IsMember(int classId, string studentId)
        {
            return ClassMembers.Any(m => m.ClassId == classId && ClassesSameId(m.StudentId, studentId));
        }

        public List<ClassMember> MembersOf(int classId)
        {
            return ClassMembers.Where(m => m.ClassId == classId).ToList();
        }

        /// <summary>
        /// The teacher's answer to a join request: accepting makes the student a member and gives
        /// the student a row of each activity the class already has. False when the request is
        /// not pending.
        /// </summary>
        public bool AnswerClassJoinRequest(int requestId, bool accept)
        {
            var request = ClassJoinRequests.FirstOrDefault(r => r.RequestId == requestId);
            if (request == null || request.Status != 1)
            {
                return false;
            }
            request.Status = accept ? 2 : 3;
            if (accept)
            {
                AddClassMember(request.ClassId, request.StudentId);
            }
            return true;
        }

        /// <summary>The pending join requests to the teacher's classes (for the invitation list).</summary>
        public List<ClassJoinRequest> PendingClassJoinRequestsFor(string teacherId)
        {
            var classIds = Classes.Where(c => ClassesSameId(c.TeacherId, teacherId) && c.IsActive).Select(c => c.ClassId).ToHashSet();
            return ClassJoinRequests.Where(r => r.Status == 1 && classIds.Contains(r.ClassId)).ToList();
        }

        public void AddClassMember(int classId, string studentId)
        {
            if (IsMember(classId, studentId))
            {
                return;
            }
            ClassMembers.Add(new ClassMember { ClassId = classId, StudentId = studentId, AddDate = DateTime.Now });
            foreach (var activity in ClassActivities.Where(a => a.ClassIds.Contains(classId)))
            {
                AddStudentActivity(activity, classId, studentId);
            }
        }

        /// <summary>Takes the student out of the class, with the student's rows of its activities.</summary>
        public bool RemoveClassMember(int classId, string studentId)
        {
            int removed = ClassMembers.RemoveAll(m => m.ClassId == classId && ClassesSameId(m.StudentId, studentId));
            StudentActivities.RemoveAll(s => s.ClassId == classId && ClassesSameId(s.StudentId, studentId));
            return removed > 0;
        }

        /// <summary>
        /// Stores a new activity for its classes and gives each member of them a row of it.
        /// </summary>
        public ClassActivity AddClassActivity(ClassActivity activity)
        {
            activity.ActivityId = ClassActivities.Select(a => a.ActivityId).DefaultIfEmpty(7000).Max() + 1;
            activity.ContentId = ClassActivities.Where(a => a.ActivityTypeId == activity.ActivityTypeId)
                .Select(a => a.ContentId).DefaultIfEmpty(activity.ActivityTypeId == 1 ? 8000 : 9000).Max() + 1;
            activity.CreationDate = DateTime.Now;
            ClassActivities.Add(activity);
            foreach (int classId in activity.ClassIds)
            {
                foreach (var member in MembersOf(classId))
                {
                    AddStudentActivity(activity, classId, member.StudentId);
                }
            }
            return activity;
        }

        private void AddStudentActivity(ClassActivity activity, int classId, string studentId)
        {
            if (StudentActivities.Any(s => s.ActivityId == activity.ActivityId && s.ClassId == classId && ClassesSameId(s.StudentId, studentId)))
            {
                return;
            }
            StudentActivities.Add(new StudentActivity
            {
                StudentActivityId = StudentActivities.Select(s => s.StudentActivityId).DefaultIfEmpty(60000).Max() + 1,
                ActivityId = activity.ActivityId,
                ClassId = classId,
                StudentId = studentId
            });
        }

        public ClassActivity FindClassActivity(int activityId)
        {
            return ClassActivities.FirstOrDefault(a => a.ActivityId == activityId);
        }

        public StudentActivity FindStudentActivity(int studentActivityId)
        {
            return StudentActivities.FirstOrDefault(s => s.StudentActivityId == studentActivityId);
        }

        /// <summary>
        /// Scores a submitted class quiz attempt against the questions' correct choices and records
        /// the degree on the student's activity row (answered, done). Returns false for an unknown
        /// or already submitted attempt.
        /// </summary>
        public bool SubmitClassQuiz(int quizUserId, string studentId, IEnumerable<QuizAnswer> answers, int timeSpent)
        {
            var attempt = ClassQuizAttempts.FirstOrDefault(a => a.QuizUserId == quizUserId && ClassesSameId(a.StudentId, studentId));
            var activity = attempt == null ? null : FindClassActivity(attempt.ActivityId);
            if (attempt == null || attempt.Submitted || activity == null)
            {
                return false;
            }
            attempt.Answers = answers.Where(a => activity.QuestionIds.Contains(a.QuestionId))
                .GroupBy(a => a.QuestionId).Select(g => g.Last()).ToList();
            attempt.Degree = attempt.Answers.Count(a => Questions.Any(q => q.QuestionId == a.QuestionId && q.CorrectChoice == a.UserChoice));
            attempt.TimeSpent = timeSpent;
            attempt.Submitted = true;

            var row = FindStudentActivity(attempt.StudentActivityId);
            if (row != null)
            {
                row.IsQuizAnswered = true;
                row.StudentDegree = attempt.Degree;
                row.QuizUserId = attempt.QuizUserId;
                row.Status = 3;
            }
            return true;
        }

        private static bool ClassesSameId(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }
    }
}
