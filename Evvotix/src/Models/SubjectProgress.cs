/*
 * Plain record of one user's progress in one subject and term; Term is text here.
 */
namespace Evvotix.Models
{
    public class SubjectProgress
    {
        public string UserId { get; set; }
        public string SubjectId { get; set; }
        public string SubjectName { get; set; }
        public string Term { get; set; }
        public string TermName { get; set; }
        public double progress { get; set; }
    }
}
