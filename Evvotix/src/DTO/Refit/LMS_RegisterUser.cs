namespace Evvotix.DTO.Refit
{
    /// <summary>
    /// Sign-up form. Unlike the other forms, the field names are camelCase, as the service
    /// expects them; the same names and types as the query form of LMS_RegisterUser.
    /// </summary>
    public class LMS_RegisterUser
    {
        public string fullName { get; set; }
        public string email { get; set; }

        /// <summary>
        /// Social sign-up ids; empty when the account is made with email or mobile.
        /// </summary>
        public string googleId { get; set; }
        public string facebookId { get; set; }

        /// <summary>
        /// Already hashed on the device; the plain password is never sent.
        /// </summary>
        public string passwordHash { get; set; }

        /// <summary>
        /// The grade (year id).
        /// </summary>
        public int studingYear { get; set; }
        public int userRole { get; set; }
        public string mobileNumber { get; set; }
        public int country { get; set; }
        public int governorate { get; set; }
        public int YOB { get; set; }
        public int gender { get; set; }
        public bool sendEmail { get; set; }

        /// <summary>
        /// Set when the same fields update an existing account (LMS_UpdateUserProfile); empty on
        /// registration.
        /// </summary>
        public string userId { get; set; }
        public int AvatarId { get; set; }
    }
}
