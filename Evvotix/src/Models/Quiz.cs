/*
 * Quiz with its questions, scope ids, duration and an Error block from the DTO namespace.
 */
using System.Collections.Generic;
using Evvotix.DTO;

namespace Evvotix.Models
{
    public class Quiz
    {
        /// <summary>
        /// ListQuestion and Error start non-null, so readers can check Error or loop over the
        /// questions without a null test.
        /// </summary>
        public Quiz()
        {
            this.ListQuestion = new List<Question>();
            this.Error = new Error();
        }
        public int QuizId { get; set; }
        public string SubjectId { get; set; }
        public int UnitId { get; set; }
        public int LessonId { get; set; }
        public List<Question> ListQuestion { get; set; }
        public int Duration { get; set; }
        public Error Error { get; set; }
    }
}
