/*
 * Holds a User profile with an error code and message; ErrorCode starts at -1 until it is set.
 */
using Evvotix.Models;

namespace Evvotix.DTO
{
    public class LoginDTO
    {
        public User UserProfile { get; set; }
        public int ErrorCode { get; set; } = -1;
        public string ErrorMessage { get; set; }
    }
}
