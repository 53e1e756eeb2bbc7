// Replacement server for the app's ASMX web service: the student's prizes and progress reports
// (the Learning area). Real work: every figure is computed from the recorded activities.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace LmsServer.Ops
{
    [LmsOps]
    public static class ReportOps
    {
        /// <summary>PrizesDTO: each chosen subject's progress (percent) and the points of all of them.</summary>
        public static object LMS_GetStudentRewards(LmsRequest r)
        {
            return Prizes(r.Store, r.RequireStr("UserId"));
        }

        /// <summary>The subjects' progress for the chart (the same PrizesDTO).</summary>
        public static object LMS_GetStudentSubjectBichartReport(LmsRequest r)
        {
            return Prizes(r.Store, r.RequireStr("UserId"));
        }

        /// <summary>
        /// LMS_GetProgressCalenderDTO: the days with activity, the first day of the app's 28-day grid
        /// (which ends today), and the day with the most learning time (seconds).
        /// </summary>
        public static object LMS_GetProgressCalenderReport(LmsRequest r)
        {
            var activities = Of(r.Store, r.RequireStr("UserId"));
            var days = activities.GroupBy(a => a.Started.Date)
                .Select(g => new { Day = g.Key, Seconds = g.Sum(a => a.LearningDuration) })
                .OrderBy(d => d.Day).ToList();
            var busiest = days.OrderByDescending(d => d.Seconds).ThenBy(d => d.Day).FirstOrDefault();
            return new
            {
                ActivityDates = days.Select(d => d.Day).ToList(),
                StartDate = DateTime.Today.AddDays(-27),
                MaxLearningDuration = busiest?.Seconds ?? 0,
                MaxLearningDurationDate = busiest?.Day ?? DateTime.Today,
                Error = LmsError.Ok()
            };
        }

        /// <summary>LMS_TimelineProgressDTO: the activities, newest first, with their object, lesson, unit and subject.</summary>
        public static object LMS_GetProgressTimeLineReport(LmsRequest r)
        {
            var store = r.Store;
            var list = Of(store, r.RequireStr("UserId")).OrderByDescending(a => a.Updated).ThenByDescending(a => a.ActivityId).Select(a =>
            {
                var lo = store.FindLO(a.LOId);
                var lesson = store.FindLesson(a.LessonId);
                var unit = store.Units.FirstOrDefault(u => u.UnitId == lesson?.UnitId);
                return new
                {
                    LOName = lo?.Name,
                    LessonName = lesson?.LessonTitle,
                    UnitName = unit?.DisplayName,
                    SubjectName = store.SubjectOfLesson(a.LessonId)?.SubjectName,
                    ActivityDate = a.Updated.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
                    ActivityTime = a.Updated.ToString("HH:mm", CultureInfo.InvariantCulture),
                    ActivityDateTime = a.Updated,
                    ActivityIcon = lo?.Thum,
                    a.LearningDuration
                };
            }).ToList();
            return new { Activities = list, Error = LmsError.Ok() };
        }

        /// <summary>
        /// SubjectTermProgressDTO: the chosen subjects of the term, each with the points earned in it
        /// and its units and lessons as the subject's index gives them.
        /// </summary>
        public static object LMS_GetStudentSubjectProgressReport(LmsRequest r)
        {
            var store = r.Store;
            string userId = r.RequireStr("UserId");
            var user = store.FindUser(userId);
            int term = r.Int("term");
            var subjects = store.StudentSubjects(userId).Where(s => term == 0 || s.Term == term).OrderBy(s => s.SubjectId).Select(s =>
            {
                var json = LearningOps.SubjectJson(store, user, s);
                json["ListUnit"] = LearningOps.UnitsJson(store, userId, s);
                return json;
            }).ToList();
            return new { SubjectIndex = subjects, Error = LmsError.Ok() };
        }

        private static List<LOActivity> Of(LmsStore store, string userId)
        {
            return store.LOActivities.Where(a => string.Equals(a.UserId, userId, StringComparison.OrdinalIgnoreCase)).ToList();
        }

        private static object Prizes(LmsStore store, string userId)
        {
            var subjects = store.StudentSubjects(userId).OrderBy(s => s.Term).ThenBy(s => s.SubjectId).ToList();
            var progress = subjects.Select(s =>
            {
                var objects = store.ObjectsOf(s).ToList();
                int total = objects.Sum(lo => lo.LoPoints);
                double earned = store.PointsIn(userId, objects);
                return new
                {
                    UserId = userId,
                    s.SubjectId,
                    s.SubjectName,
                    s.Term,
                    progress = total == 0 ? 0 : Math.Round(earned * 100 / total, 1),
                    SubjectColor = s.IconBackground
                };
            }).ToList();
            var all = subjects.SelectMany(store.ObjectsOf).ToList();
            return new
            {
                SubjectProgress = progress,
                StudentPoints = store.PointsIn(userId, all),
                TotalPoints = all.Sum(lo => lo.LoPoints),
                OtherRewardPointsValue = store.Rewards.Count(w => string.Equals(w.UserId, userId, StringComparison.OrdinalIgnoreCase)),
                OtherRewardPointsMaxValue = 0,
                Error = LmsError.Ok()
            };
        }
    }
}
