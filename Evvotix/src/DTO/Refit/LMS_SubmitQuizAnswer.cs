using Evvotix.Models;

namespace Evvotix.DTO.Refit
{
    /// <summary>
    /// Form version of a quiz submission. StudentActivityId is 0 for a lesson quiz and the class
    /// activity's id for a quiz a teacher assigned.
    /// </summary>
    public class LMS_SubmitQuizAnswer
    {
        public string UserId { get; set; }
        public QuizAnswer QuizAnswer { get; set; }
        public int StudentActivityId { get; set; }
    }
}
