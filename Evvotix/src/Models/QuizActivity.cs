/*
 * Plain data record for a scheduled quiz or assignment, with separate IsQuiz and IsAssigment flags
 * and a student count.
 */
using System;

namespace Evvotix.Models
{
    public class QuizActivity
    {
        public int ActivityId { get; set; }

        public DateTime QuiztDate  { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public int QuizId { get; set; }

        public int NoOfStudents { get; set; }

        public bool IsQuiz { get; set; }

        public bool IsAssigment { get; set; }
    }
}
