/*
 * A User subtype that adds no members of its own.
 */
namespace Evvotix.Models
{
    public class TeacherUser: User
    {
    }
}
