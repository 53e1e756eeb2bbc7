/*
 * Wraps the profile returned after registration alongside whatever BaseDTO supplies.
 */
namespace Evvotix.DTO
{
    public class RegisterationResponseDTO: BaseDTO
    {
        public UserProfileDTO userProfile{ get; set; }
    }
}
