/*
 * Holds a user's account settings: identity, sign-in ids, study year and grade, role, contact
 * details, location, birth year, gender, confirmation flags and avatar. The only logic is in the
 * governorate getter.
 */
namespace Evvotix.DTO
{
    public class AccountSettingDTO
    {
        public string UserId { get; set; }

        public string FullName { get; set; }

        public string Email { get; set; }

        public string PasswordHash { get; set; }
        public string GoogleId { get; set; }

        public string FacebookId { get; set; }

        public int StudingYear { get; set; }

        public string GradeName { get; set; }

        public int UserRole { get; set; }

        public string MobileNumber { get; set; }

        public int Country { get; set; }

        private int governorate;
        public int Governorate
        {
            get
            {
                // A governorate counts only when a country is set. With Country 0 the getter
                // returns 0 even if 5 was stored, and the stored value shows again once Country is
                // nonzero.
                return Country != 0 ? governorate : 0;
            }
            set
            {
                governorate = value;
            }
        }

        public int YOB { get; set; }

        public int Gender { get; set; }

        public bool EmailConfirmed { get; set; }

        public bool MobileNumberConfirmed { get; set; }

        public bool SendEmail { get; set; }

        public int AvatarId { get; set; }
    }
}
