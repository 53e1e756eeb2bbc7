/*
 * Plain data record for a lesson: id, display name, sort position, title, type and a double
 * progress value.
 */
using System;

namespace Evvotix.Models
{
    public class Lesson
    {
        public int LessonId { get; set; }
        public string DisplayName { get; set; }
        public int LessonSort { get; set; }
        public string LessonTitle { get; set; }
        public int LessonType { get; set; }
        public double Progress { get; set; }
    }
}
