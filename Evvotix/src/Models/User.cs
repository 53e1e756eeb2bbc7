/*
 * Holds two plain account records. User carries the full account, including token and subscription
 * flags. UserAccountSetting holds a smaller set of account fields and is filled either by hand
 * through its empty constructor or by merging two account view models.
 */
namespace Evvotix.Models
{
    public class User
    {
        public string UserId { get; set; }
        public string FullName { get; set; }
        public string Email { get; set; }
        public string PasswordHash { get; set; }
        public string GoogleId { get; set; }
        public string FacebookId { get; set; }
        public string OfficeId { get; set; }
        public int StudingYear { get; set; }
        public string GradeName { get; set; }
        public int UserRole { get; set; }
        public string MobileNumber { get; set; }
        public int Country { get; set; }
        public int Governorate { get; set; }
        public int YOB { get; set; }
        public int Gender { get; set; }
        public bool EmailConfirmed { get; set; }
        public bool MobileNumberConfirmed { get; set; }
        public bool SendEmail { get; set; }
        public int AvatarId { get; set; }
        public string AvatarImage { get; set; }
        public string Token { get; set; }
        public bool Subscribed { get; set; }
        public bool JoySubscriber { get; set; }
    }

    public class UserAccountSetting
    {
        public UserAccountSetting()
        {

        }

        /// <summary>
        /// Takes identity and role from baseModel and profile fields from secondaryModel; GradeName
        /// and the confirmation and email flags stay at their defaults. Neither argument is
        /// checked, so both must be non-null.
        /// </summary>
        public UserAccountSetting(ViewModels.BaseAccountViewModel baseModel, ViewModels.SecondaryAccountViewModel secondaryModel)
        {
            UserId = baseModel.UserId;
            FullName = baseModel.FullName;
            Email = baseModel.Email;
            PasswordHash = baseModel.PasswordHash;
            GoogleId = baseModel.GoogleId;
            FacebookId = baseModel.FacebookId;
            StudingYear = baseModel.StudingYear;
            UserRole = baseModel.UserRole;

            MobileNumber = secondaryModel.MobileNumber;
            Country = secondaryModel.Country;
            Governorate = secondaryModel.Governorate;
            YOB = secondaryModel.YOB;
            Gender = secondaryModel.Gender;
            AvatarId = secondaryModel.AvatarId;
        }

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

        int governorate = default;
        public int Governorate
        {
            // Reads as 0 while Country is 0 but keeps the stored number: with governorate 5 and
            // Country 0 it returns 0, and it returns 5 again once Country is set to a non-zero
            // value.
            get => Country != 0 ? governorate : 0;
            set => governorate = value;
        }

        public int YOB { get; set; }
        public int Gender { get; set; }
        public bool EmailConfirmed { get; set; }
        public bool MobileNumberConfirmed { get; set; }
        public bool SendEmail { get; set; }
        public int AvatarId { get; set; }
    }
}
