/*
 * Submission of a finished quiz: the quiz-user id, one QuestionAnswer per question, the time spent
 * and the degree.
 */
using System.Collections.Generic;
using Refit;

namespace Evvotix.Models
{
    public class QuizAnswer
    {
        public QuizAnswer()
        {
            ListQuestionsAnswer = new List<QuestionAnswer>();
        }

        /// <summary>
        /// Chains to this(), so ListQuestionsAnswer is an empty list whichever constructor is used.
        /// </summary>
        public QuizAnswer(int quizUserId)
            : this()
        {
            QuizUserId = quizUserId;
        }

        /// <summary>
        /// Each AliasAs repeats the property name, so the serialized names match the properties.
        /// </summary>
        [AliasAs(nameof(QuizUserId))]
        public int QuizUserId { get; set; }

        [AliasAs(nameof(ListQuestionsAnswer))]
        public List<QuestionAnswer> ListQuestionsAnswer { get; set; }

        [AliasAs(nameof(TimeSpent))]
        public int TimeSpent { get; set; }

        [AliasAs(nameof(QuizDegree))]
        public int QuizDegree { get; set; }
    }
}
