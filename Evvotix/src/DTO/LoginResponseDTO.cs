/*
 * Extends BaseDTO with a UserProfileDTO carried in UserProfile.
 */
namespace Evvotix.DTO
{
    public class LoginResponseDTO : BaseDTO
    {
        public UserProfileDTO UserProfile { get; set; }
    }
}
