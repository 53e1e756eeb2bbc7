/*
 * User subtype that carries a linked Child user and can be built by copying the profile of an
 * existing User.
 */
namespace Evvotix.Models
{
    public class ParentUser : User
    {
        public ParentUser()
        {
            Child = new User();
        }

        /// <summary>
        /// Runs this() first, so Child is a fresh empty User, then copies each listed property of
        /// the given user one assignment at a time. Nothing from the argument is copied into Child.
        /// </summary>
        public ParentUser(User user)
           : this()
        {
            this.AvatarId = user.AvatarId;
            this.AvatarImage = user.AvatarImage;
            this.Country = user.Country;
            this.Email = user.Email;
            this.EmailConfirmed = user.EmailConfirmed;
            this.FacebookId = user.FacebookId;
            this.FullName = user.FullName;
            this.Gender = user.Gender;
            this.GoogleId = user.GoogleId;
            this.Governorate = user.Governorate;
            this.GradeName = user.GradeName;
            this.MobileNumber = user.MobileNumber;
            this.MobileNumberConfirmed = user.MobileNumberConfirmed;
            this.PasswordHash = user.PasswordHash;
            this.SendEmail = user.SendEmail;
            this.StudingYear = user.StudingYear;
            this.Token = user.Token;
            this.UserId = user.UserId;
            this.UserRole = user.UserRole;
            this.YOB = user.YOB;
        }
        public User Child { get; set; }
    }
}
