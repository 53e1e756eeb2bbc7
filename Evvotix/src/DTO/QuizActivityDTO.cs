/*
 * Pairs a list of QuizActivity entries, under ListQuiz, with an Error.
 */
using System.Collections.Generic;
using Evvotix.Models;

namespace Evvotix.DTO
{
    public class QuizActivityDTO
    {
        public List<QuizActivity> ListQuiz { get; set; }
        public Error Error { get; set; }

    }
}
