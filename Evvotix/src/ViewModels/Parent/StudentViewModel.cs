/*
 * Plain data holder for a student's name, id and studying year.
 */
namespace Evvotix.ViewModels.Parent
{
    public class StudentViewModel
    {
        public string fullName { get; set; }
        public string userId { get; set; }
        public int studingYear { get; set; }
    }
}
