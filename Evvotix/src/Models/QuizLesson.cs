namespace Evvotix.Models
{
    /// <summary>
    /// Lesson in Quiz that student questions will be pulled from
    /// </summary>
    public class QuizLesson
    {
        public int LOId { get; set; }
        public int LessonType { get; set; }
        public string itemName { get; set; }
        public int LessonId { get; set; }
        public int UnitId { get; set; }
        /// <summary>
        /// Returns itemName, which can be null, so a list or picker that shows items by ToString
        /// displays this name.
        /// </summary>
        public override string ToString()
        {
            return itemName;
        }
    }
}
