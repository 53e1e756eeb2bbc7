// Replacement server for the app's ASMX web service: the student's subjects, subject index,
// lesson learning objects, learning-object activity and new rewards (the Learning area).
// Real work: reads and changes the store; points and progress roll up from the activities.
using System;
using System.Collections.Generic;
using System.Linq;

namespace LmsServer.Ops
{
    [LmsOps]
    public static class LearningOps
    {
        /// <summary>
        /// The student's chosen subjects as a bare JSON array (the app reads a List of subjects),
        /// each with the points earned in it.
        /// </summary>
        public static object LMS_GetStudentSubject(LmsRequest r)
        {
            string userId = r.RequireStr("StudentId");
            var user = r.Store.FindUser(userId);
            return r.Store.StudentSubjects(userId)
                .OrderBy(s => s.Term).ThenBy(s => s.SubjectId)
                .Select(s => SubjectJson(r.Store, user, s))
                .ToList();
        }

        /// <summary>
        /// RecentLessonsDTO: the lessons the student worked on last (newest first, at most five),
        /// each with its subject and the points earned of the points it gives.
        /// </summary>
        public static object LMS_GetStudentRecentLessons(LmsRequest r)
        {
            string userId = r.RequireStr("userId");
            var store = r.Store;
            var user = store.FindUser(userId);
            var lessons = store.LOActivities
                .Where(a => string.Equals(a.UserId, userId, StringComparison.OrdinalIgnoreCase))
                .OrderByDescending(a => a.Updated).ThenByDescending(a => a.ActivityId)
                .Select(a => a.LessonId).Distinct().Take(5)
                .Select(store.FindLesson).Where(l => l != null)
                .ToList();

            var recent = new List<Dictionary<string, object>>();
            foreach (var lesson in lessons)
            {
                var subject = store.SubjectOfLesson(lesson.LessonId);
                var objects = store.ObjectsOf(lesson).ToList();
                var row = SubjectJson(store, user, subject);
                row["LessonId"] = lesson.LessonId;
                row["LessonName"] = lesson.LessonTitle;
                row["UserPoints"] = (float)store.PointsIn(userId, objects);
                row["LessonPoints"] = objects.Sum(lo => lo.LoPoints);
                recent.Add(row);
            }
            return new { RecentLessons = recent, Error = LmsError.Ok() };
        }

        /// <summary>The grade's subject catalogue, both terms (AvailableSubjectDTO).</summary>
        public static object LMS_GetAvailableSubject(LmsRequest r)
        {
            int grade = r.Int("grade");
            if (r.Store.FindGrade(grade) == null)
            {
                return new { ListSubject = new List<object>(), Error = LmsError.Of(10004, "grade not found") };
            }
            var subjects = r.Store.Subjects.Where(s => s.Grade == grade)
                .OrderBy(s => s.Term).ThenBy(s => s.SubjectId)
                .Select(s => SubjectJson(r.Store, null, s))
                .ToList();
            return new { ListSubject = subjects, Error = LmsError.Ok() };
        }

        /// <summary>
        /// Adds and removes enrolments (ids joined with ';'). Every id must be a subject of the
        /// student's grade (10008), else nothing changes.
        /// </summary>
        public static object LMS_EditStudentSubject(LmsRequest r)
        {
            string userId = r.RequireStr("StudentId");
            var store = r.Store;
            var user = store.FindUser(userId);
            if (user == null || user.UserRole != 1)
            {
                return LmsError.Of(10002, "not a student");
            }
            var added = Ids(r.Str("AddedSubject"));
            var deleted = Ids(r.Str("DeletedSubject"));
            foreach (string id in added.Concat(deleted))
            {
                var subject = store.FindSubject(id);
                if (subject == null || subject.Grade != user.StudingYear)
                {
                    return LmsError.Of(10008, "subject not found: " + id);
                }
            }
            foreach (string id in added)
            {
                if (!store.StudentSubjects(user.UserId).Any(s => s.SubjectId == id))
                {
                    store.Enrolments.Add(new Enrolment { UserId = user.UserId, SubjectId = id });
                }
            }
            store.Enrolments.RemoveAll(e => deleted.Contains(e.SubjectId)
                && string.Equals(e.UserId, user.UserId, StringComparison.OrdinalIgnoreCase));
            return LmsError.Ok();
        }

        /// <summary>SubjectIndexDTO: the subject with its units and lessons, each lesson with the user's progress.</summary>
        public static object LMS_GetStudentSubjectIndex(LmsRequest r)
        {
            string userId = r.RequireStr("UserId");
            var store = r.Store;
            var subject = store.FindSubject(r.RequireStr("SubjectId"));
            if (subject == null)
            {
                return new { SubjectIndex = (object)null, Error = LmsError.Of(10008, "subject not found") };
            }
            var index = SubjectJson(store, store.FindUser(userId), subject);
            index["ListUnit"] = UnitsJson(store, userId, subject);
            return new { SubjectIndex = index, Error = LmsError.Ok() };
        }

        /// <summary>The subject's units and lessons, each lesson with the user's progress (the index's ListUnit).</summary>
        public static object UnitsJson(LmsStore store, string userId, Subject subject)
        {
            return store.Units.Where(u => u.SubjectId == subject.SubjectId)
                .OrderBy(u => u.UnitSort)
                .Select(u => new
                {
                    u.UnitId,
                    u.UnitSort,
                    u.UnitType,
                    u.UnitNo,
                    u.DisplayName,
                    u.UnitTitle,
                    ListLesson = store.Lessons.Where(l => l.UnitId == u.UnitId).OrderBy(l => l.LessonSort)
                        .Select(l => new
                        {
                            l.LessonId,
                            l.DisplayName,
                            l.LessonSort,
                            l.LessonTitle,
                            l.LessonType,
                            Progress = store.LessonProgress(userId, l)
                        }).ToList()
                }).ToList();
        }

        /// <summary>LessonActivityDTO: the lesson's learning objects with the user's status, progress and points.</summary>
        public static object LMS_GetLessonLOList(LmsRequest r)
        {
            string userId = r.RequireStr("userId");
            var store = r.Store;
            var lesson = store.FindLesson(r.Int("LessonId"));
            if (lesson == null)
            {
                return new { LOList = new List<object>(), Error = LmsError.Of(10017, "lesson not found") };
            }
            var subject = store.SubjectOfLesson(lesson.LessonId);
            var list = store.ObjectsOf(lesson).OrderBy(lo => lo.Id).Select(lo =>
            {
                var state = store.StateOf(userId, lo);
                return new
                {
                    lo.Id,
                    lo.Name,
                    lo.Type,
                    lo.TypeLabel,
                    lo.FilterImage,
                    lo.MyFile,
                    lo.W,
                    lo.H,
                    lesson.UnitId,
                    lo.LessonId,
                    Subject = subject?.SubjectId,
                    KnldBank = "",
                    lo.Thum,
                    lo.LoPoints,
                    state.StudentPoints,
                    state.Status,
                    state.Progress,
                    lo.Premium,
                    lo.Orientation,
                    lo.Numeral
                };
            }).ToList();
            return new { LOList = list, Error = LmsError.Ok() };
        }

        /// <summary>
        /// Starts an activity on a learning object (LOActivityDTO). A premium object of a subject the
        /// user is not subscribed to is refused (10017) and records nothing.
        /// </summary>
        public static object LMS_LOActivityInsert(LmsRequest r)
        {
            var store = r.Store;
            var user = store.FindUser(r.RequireStr("UserId")) ?? throw new LmsBadParameterException("UserId");
            var lo = store.FindLO(r.Int("LOId")) ?? throw new LmsBadParameterException("LOId");
            var refusal = PremiumRefusal(store, user, lo);
            if (refusal != null)
            {
                return new { ActivityId = 0, Error = refusal };
            }
            var now = DateTime.Now;
            var activity = new LOActivity
            {
                ActivityId = store.LOActivities.Count == 0 ? 1 : store.LOActivities.Max(a => a.ActivityId) + 1,
                UserId = user.UserId,
                LOId = lo.Id,
                LessonId = lo.LessonId,
                Code = r.Int("Code"),
                Status = 1,
                Started = now,
                Updated = now
            };
            store.LOActivities.Add(activity);
            return new { activity.ActivityId, Error = LmsError.Ok() };
        }

        /// <summary>
        /// Records a result on the user's activity (Error at top level): the object's progress
        /// (percent) and points become this result's, as on the app's lesson page; points stay within
        /// the object's LoPoints, 100 percent marks it done for good; the lesson's and subject's
        /// figures follow from the activities, and rewards are given.
        /// </summary>
        public static object LMS_LOActivityUpdate(LmsRequest r)
        {
            var store = r.Store;
            string userId = r.RequireStr("UserId");
            int activityId = r.Int("ActivityId");
            var activity = store.LOActivities.FirstOrDefault(a => a.ActivityId == activityId
                && string.Equals(a.UserId, userId, StringComparison.OrdinalIgnoreCase));
            if (activity == null)
            {
                return LmsError.Of(10002, "activity not found");
            }
            var lo = store.FindLO(activity.LOId);
            double progress = Math.Clamp(Number(r, "Progress"), 0, 100);
            double points = Math.Clamp(Number(r, "StudentPoints"), 0, lo.LoPoints);
            var attempt = lo.Type == 9 ? store.LastSubmitted(userId, lo.Id) : null;
            if (lo.Type == 9)
            {
                // A quiz counts what the server scored: its points are its right answers, as the app's.
                int total = attempt == null ? 0 : attempt.QuestionIds.Count;
                progress = total == 0 ? 0 : Math.Round(attempt.Score * 100.0 / total, 1);
                points = total == 0 ? 0 : attempt.Score;
            }

            activity.Code = r.Int("Code");
            activity.Progress = progress;
            activity.StudentPoints = points;
            activity.LearningDuration += Math.Max(0, r.Int("LearningDuration"));
            activity.Status = activity.Status == 2 || activity.Progress >= 100 ? 2 : 1;
            activity.Updated = DateTime.Now;

            store.AwardRewards(userId, store.FindLesson(activity.LessonId));
            return LmsError.Ok();
        }

        /// <summary>RewardDTO: the rewards not shown yet; they are shown once.</summary>
        public static object LMS_GetNewRewards(LmsRequest r)
        {
            string userId = r.RequireStr("UserId");
            var fresh = r.Store.Rewards
                .Where(w => w.IsNew && string.Equals(w.UserId, userId, StringComparison.OrdinalIgnoreCase))
                .ToList();
            var shown = fresh.Select(w => new { w.Id, w.UserId, w.Title, w.Description, w.myDate, w.Image, w.IsNew }).ToList();
            fresh.ForEach(w => w.IsNew = false);
            return new { Rewards = shown, Error = LmsError.Ok() };
        }

        /// <summary>
        /// A subject as the app's Subject reads it; with a user, the points earned in it and whether
        /// it is subscribed. SubjectPoints is text in the app's model.
        /// </summary>
        public static Dictionary<string, object> SubjectJson(LmsStore store, User user, Subject s)
        {
            var objects = store.ObjectsOf(s).ToList();
            return new Dictionary<string, object>
            {
                ["SubjectId"] = s.SubjectId,
                ["SubjectName"] = s.SubjectName,
                ["CoverImage"] = s.CoverImage,
                ["Term"] = s.Term,
                ["TermName"] = store.Terms.FirstOrDefault(t => t.TermId == s.Term)?.TermName,
                ["UnitNo"] = store.Units.Count(u => u.SubjectId == s.SubjectId),
                ["LessonNo"] = store.LessonsOf(s).Count(),
                ["ClipNo"] = objects.Count(lo => lo.Type == 4),
                ["ExamNo"] = objects.Count(lo => lo.Type == 9),
                ["QANo"] = objects.Count(lo => lo.Type >= 11 && lo.Type <= 13),
                ["Subscribed"] = store.IsSubscribed(user, s),
                ["IconOfList"] = s.IconOfList,
                ["IconOfSlider"] = s.IconOfSlider,
                ["ColoredIcon"] = s.ColoredIcon,
                ["IconBackground"] = s.IconBackground,
                ["GradeName"] = store.FindGrade(s.Grade)?.Name,
                ["SubjectPoints"] = objects.Sum(lo => lo.LoPoints).ToString(),
                ["StudentPoints"] = user == null ? 0 : store.PointsIn(user.UserId, objects),
                ["ParentGuid"] = s.ParentGuid,
                ["TeacherGuide"] = s.TeacherGuide
            };
        }

        /// <summary>
        /// The refusal (10017) of a premium object of a subject the user is not subscribed to; null
        /// when the object is open to the user.
        /// </summary>
        internal static LmsError PremiumRefusal(LmsStore store, User user, LearningObject lo)
        {
            if (!lo.Premium || store.IsSubscribed(user, store.SubjectOfLesson(lo.LessonId)))
            {
                return null;
            }
            LmsHost.Log("premium object " + lo.Id + " refused: not subscribed");
            return LmsError.Of(10017, "premium: subscribe first");
        }

        private static List<string> Ids(string joined)
        {
            return (joined ?? "").Split(';', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries).ToList();
        }

        private static double Number(LmsRequest r, string key)
        {
            string value = r.Str(key);
            if (string.IsNullOrEmpty(value))
            {
                return 0;
            }
            if (!double.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double number))
            {
                throw new LmsBadParameterException(key);
            }
            return number;
        }
    }
}
