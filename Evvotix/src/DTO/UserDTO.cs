/*
 * Wraps the user profile model together with whatever BaseDTO supplies.
 */
using Evvotix.Models;

namespace Evvotix.DTO
{
    public class UserDTO : BaseDTO
    {
        public User UserProfile { get; set; }
    }


}
