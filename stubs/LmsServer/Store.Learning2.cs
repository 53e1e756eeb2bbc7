// Replacement server for the app's ASMX web service: a student's learning (the Learning area).
// Real work: enrolments, learning-object activity and its roll-up to lessons and subjects,
// recent lessons and rewards, kept in the store and seeded from seed/studentlearning.json.
using System;
using System.Collections.Generic;
using System.Linq;

namespace LmsServer
{
    /// <summary>A student's chosen subject.</summary>
    public class Enrolment
    {
        public string UserId { get; set; }
        public string SubjectId { get; set; }
    }

    /// <summary>
    /// One opening of a learning object by a student. Status 1 in progress, 2 done; Progress is a
    /// percentage; StudentPoints never passes the object's LoPoints.
    /// </summary>
    public class LOActivity
    {
        public int ActivityId { get; set; }
        public string UserId { get; set; }
        public int LOId { get; set; }
        public int LessonId { get; set; }
        public int Code { get; set; }
        public double Progress { get; set; }
        public double StudentPoints { get; set; }
        public int LearningDuration { get; set; }
        public int Status { get; set; }
        public DateTime Started { get; set; }
        public DateTime Updated { get; set; }
    }

    /// <summary>A reward given to a student; IsNew until LMS_GetNewRewards has shown it.</summary>
    public class StudentReward
    {
        public int Id { get; set; }
        public string UserId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public DateTime myDate { get; set; }
        public string Image { get; set; }
        public bool IsNew { get; set; }
    }

    /// <summary>
    /// A lesson quiz handed to a student (QuizUserId); Score is counted on submit from the questions'
    /// CorrectChoice, whatever the app says.
    /// </summary>
    public class QuizAttempt
    {
        public int QuizUserId { get; set; }
        public string UserId { get; set; }
        public int LOId { get; set; }
        public int LessonId { get; set; }
        public List<int> QuestionIds { get; set; } = new List<int>();
        public DateTime Started { get; set; }
        public bool Submitted { get; set; }
        public int Score { get; set; }
        public int TimeSpent { get; set; }
        public Dictionary<int, int> Answers { get; set; } = new Dictionary<int, int>();
    }

    /// <summary>A student's account at the partner Joy School (Selah), made from the app.</summary>
    public class JoyAccount
    {
        public string UserId { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public string ParentName { get; set; }
        public DateTime Created { get; set; }
    }

    /// <summary>How far a student is in one learning object (its last recorded result).</summary>
    public class LOState
    {
        public int Status { get; set; }
        public double Progress { get; set; }
        public double StudentPoints { get; set; }
    }

    public partial class LmsStore
    {
        public List<Enrolment> Enrolments { get; set; } = new List<Enrolment>();
        public List<LOActivity> LOActivities { get; set; } = new List<LOActivity>();
        public List<StudentReward> Rewards { get; set; } = new List<StudentReward>();
        public List<QuizAttempt> QuizAttempts { get; set; } = new List<QuizAttempt>();
        public List<JoyAccount> JoyAccounts { get; set; } = new List<JoyAccount>();

        /// <summary>The user's last scored attempt at a quiz object, or null.</summary>
        public QuizAttempt LastSubmitted(string userId, int loId)
        {
            return QuizAttempts.LastOrDefault(q => q.Submitted && q.LOId == loId
                && string.Equals(q.UserId, userId, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>The image the rewards show (a file under /media/).</summary>
        public string RewardImage { get; set; }

        public LearningObject FindLO(int id)
        {
            return LearningObjects.FirstOrDefault(lo => lo.Id == id);
        }

        public Lesson FindLesson(int id)
        {
            return Lessons.FirstOrDefault(l => l.LessonId == id);
        }

        public IEnumerable<Subject> StudentSubjects(string userId)
        {
            return Enrolments.Where(e => string.Equals(e.UserId, userId, StringComparison.OrdinalIgnoreCase))
                .Select(e => FindSubject(e.SubjectId))
                .Where(s => s != null);
        }

        /// <summary>A premium object opens only when the subject is subscribed: the grade's subscription.</summary>
        public bool IsSubscribed(User user, Subject subject)
        {
            return user != null && subject != null && IsSubscribedToGrade(user.UserId, subject.Grade);
        }

        public IEnumerable<Lesson> LessonsOf(Subject subject)
        {
            var units = Units.Where(u => u.SubjectId == subject.SubjectId).Select(u => u.UnitId).ToHashSet();
            return Lessons.Where(l => units.Contains(l.UnitId));
        }

        public IEnumerable<LearningObject> ObjectsOf(Lesson lesson)
        {
            return LearningObjects.Where(lo => lo.LessonId == lesson.LessonId);
        }

        public IEnumerable<LearningObject> ObjectsOf(Subject subject)
        {
            return LessonsOf(subject).SelectMany(ObjectsOf);
        }

        /// <summary>
        /// The student's last recorded result on the object (an activity updated after it started);
        /// an object only opened has none yet. Done once any activity on it was finished.
        /// </summary>
        public LOState StateOf(string userId, LearningObject lo)
        {
            var mine = LOActivities
                .Where(a => a.LOId == lo.Id && string.Equals(a.UserId, userId, StringComparison.OrdinalIgnoreCase))
                .ToList();
            if (mine.Count == 0)
            {
                return new LOState();
            }
            var last = mine.Where(a => a.Updated > a.Started).OrderBy(a => a.Updated).LastOrDefault() ?? mine[0];
            bool done = mine.Any(a => a.Status == 2);
            return new LOState { Status = done ? 2 : 1, Progress = last.Progress, StudentPoints = last.StudentPoints };
        }

        public double PointsIn(string userId, IEnumerable<LearningObject> objects)
        {
            return objects.Sum(lo => StateOf(userId, lo).StudentPoints);
        }

        /// <summary>A lesson's progress in percent: the points earned of the points its objects give.</summary>
        public double LessonProgress(string userId, Lesson lesson)
        {
            var objects = ObjectsOf(lesson).ToList();
            int total = objects.Sum(lo => lo.LoPoints);
            return total == 0 ? 0 : Math.Round(PointsIn(userId, objects) * 100 / total, 1);
        }

        /// <summary>Points that earn a reward each time the student's total passes a multiple of them.</summary>
        public const int RewardStep = 25;

        /// <summary>
        /// Gives the rewards an update has earned: the first finished object, every RewardStep points
        /// in all, and each lesson whose recorded objects are all finished (types 0 and 8 are only
        /// read, never recorded). Each is given once.
        /// </summary>
        public void AwardRewards(string userId, Lesson lesson)
        {
            bool anyDone = LOActivities.Any(a => a.Status == 2 && string.Equals(a.UserId, userId, StringComparison.OrdinalIgnoreCase));
            if (anyDone)
            {
                Give(userId, "أول نشاط", "أنهيت أول نشاط لك، أحسنت!");
            }
            double total = PointsIn(userId, LearningObjects);
            for (int step = RewardStep; step <= total; step += RewardStep)
            {
                Give(userId, "جمعت " + step + " درجة", "وصل مجموع درجاتك إلى " + step);
            }
            if (lesson != null && ObjectsOf(lesson).Where(lo => lo.Type != 0 && lo.Type != 8).All(lo => StateOf(userId, lo).Status == 2))
            {
                Give(userId, "أتممت " + lesson.LessonTitle, "أنهيت كل أنشطة الدرس");
            }
        }

        private void Give(string userId, string title, string description)
        {
            if (Rewards.Any(r => r.Title == title && string.Equals(r.UserId, userId, StringComparison.OrdinalIgnoreCase)))
            {
                return;
            }
            Rewards.Add(new StudentReward
            {
                Id = Rewards.Count == 0 ? 1 : Rewards.Max(r => r.Id) + 1,
                UserId = userId,
                Title = title,
                Description = description,
                myDate = DateTime.Now,
                Image = RewardImage,
                IsNew = true
            });
            LmsHost.Log("reward for " + userId + ": " + title);
        }
    }
}
