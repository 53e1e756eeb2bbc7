/*
 * Describes one student quiz: its subject, unit and lesson, a duration, the question view models
 * to show, a per-user quiz id and an Error.
 */
using System.Collections.Generic;
using Evvotix.Models;
using Evvotix.ViewModels;

namespace Evvotix.DTO
{
    public class StudentQuizDTO
    {
        public int QuizId { get; set; }
        public string SubjectId { get; set; }
        public int UnitId { get; set; }
        public int LessonId { get; set; }
        public List<QuestionViewModel> ListQuestion { get; set; }
        public int Duration { get; set; }
        public int QuizUserId { get; set; }
        public Error Error { set; get; }
    }
}
