/*
 * Payload carrying only the old and the new password hash.
 */
namespace Evvotix.Models
{
    public class PasswordEditModel
    {
        public string OldPasswordHash { get; set; }

        public string NewPasswordHash { get; set; }

    }
}
