/*
 * Returns a teacher's quizzes as a list with an Error.
 */
using System.Collections.Generic;
using Evvotix.ViewModels;
using Evvotix.Models;


namespace Evvotix.DTO.Teacher
{
    public class TeacherQuizDTO
    {
        public List<Quiz> ListQuiz { get; set; }
        public Error Error { set; get; }
    }



}
