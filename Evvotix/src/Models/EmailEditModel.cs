/*
 * Payload carrying a new email, a new mobile number and a password hash.
 */
namespace Evvotix.Models
{
    public class EmailEditModel
    {
        public string NewEmail { get; set; }

        public string PasswordHash { get; set; }
        public string NewMobileNumber { get; set; }
    }
}
