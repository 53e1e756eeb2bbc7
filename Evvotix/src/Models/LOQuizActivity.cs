/*
 * Quiz activity whose constructors hand both ids to the base, while its point update does nothing.
 */
namespace Evvotix.Models
{
    public class LOQuizActivity : LOBaseActivity
    {
        public LOQuizActivity() { }
        public LOQuizActivity(int loId, int lessonId) : base(loId, lessonId)
        {
        }
        public override void UpdateStudentPoints(int code)
        {
        }
    }
}
