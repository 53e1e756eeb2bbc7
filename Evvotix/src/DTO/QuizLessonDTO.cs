/*
 * Pairs a list of QuizLesson entries, under ListLesson, with an Error.
 */
using System.Collections.Generic;
using Evvotix.Models;

namespace Evvotix.DTO
{
    public class QuizLessonDTO
    {
        public List<QuizLesson> ListLesson { get; set; }
        public Error Error { get; set; }

    }
}
