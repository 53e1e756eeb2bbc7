/*
 * Named themes: Parent, Teacher and Student, plus the default dark and light themes.
 */
namespace Evvotix.Models
{
    public enum Theme
    {
        Parent,
        Teacher,
        Student,
        DefaultDark,
        DefaultLight
    }
}
