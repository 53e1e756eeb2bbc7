/*
 * Plain record of a teacher's id, name, avatar image and subject name.
 */
namespace Evvotix.Models
{
    public class Teacher
    {
        public string TeacherId { get; set; }
        public string TeacherName { get; set; }
        public string AvatarImg { get; set; }
        public string SubjectName { get; set; }
    }
}
