/*
 * Pairs recent lesson entries with an Error; each Recentlesson extends Subject with a lesson id
 * and name and two point totals. Setters skip equal values and otherwise notify, and both point
 * setters also announce Progress, which Recentlesson overrides as the share of the lesson's points
 * the user has earned.
 */
using System;
using System.Collections.Generic;
using Evvotix.Models;

namespace Evvotix.DTO
{
    public class RecentLessonsDTO
    {
        public List<Recentlesson> RecentLessons { get; set; }

        public Error Error { get; set; }
    }

    public class Recentlesson : Subject
    {
        private int lessonId;

        public int LessonId
        {
            get => lessonId;
            set
            {
                if (lessonId == value)
                {
                    return;
                }

                lessonId = value;
                OnPropertyChanged();
            }
        }

        private string lessonName;

        public string LessonName
        {
            get => lessonName;
            set
            {
                if (string.Equals(lessonName, value, StringComparison.Ordinal))
                {
                    return;
                }

                lessonName = value;
                OnPropertyChanged();
            }
        }


        /// <summary>
        /// A float, while LessonPoints is an int; Progress converts the latter to double before
        /// dividing.
        /// </summary>
        private float userPoints;

        public float UserPoints 
        {
            get => userPoints;
            set
            {
                if (userPoints == value)
                {
                    return;
                }
                userPoints = value;
                // Progress is derived from both point values, so it is announced before UserPoints
                // itself.
                OnPropertyChanged(nameof(Progress));
                OnPropertyChanged();
            }
        }


        private int lessonPoints;

        public int LessonPoints 
        {
            get => lessonPoints;
            set
            {
                if (lessonPoints == value)
                {
                    return;
                }
                lessonPoints = value;
                // Same as for UserPoints: Progress depends on this value.
                OnPropertyChanged(nameof(Progress));
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Equals UserPoints / LessonPoints, since the *100 and /100 cancel: 30 of 60 gives 3000 /
        /// 60 = 50, then 0.5. With LessonPoints 0 the double division yields Infinity, or NaN when
        /// UserPoints is also 0.
        /// </summary>
        public override double Progress => UserPoints * 100 / Convert.ToDouble(LessonPoints) / 100;
    }
}
