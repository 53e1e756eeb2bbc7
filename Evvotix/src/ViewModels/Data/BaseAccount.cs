using Evvotix.Constant;
using Evvotix.DTO.Refit;
using Evvotix.Helpers;
using Evvotix.Models;
using Evvotix.Services.Interfaces.Authentication;
using Evvotix.Validation;
using Prism.Mvvm;
using System.Linq;
using System.Threading.Tasks;

namespace Evvotix.ViewModels.Data
{
    /// <summary>
    /// The account being registered (step one: e-mail or mobile, name, password, policy) or
    /// completed and edited (step two: mobile, avatar, gender, year of birth, country, governorate,
    /// grade). Each role's account says which fields it needs; the form's values go to the service
    /// through GetValidRegisteredUserObject.
    /// </summary>
    public abstract class BaseAccount : BindableBase
    {
        public ValidatableObject<string> EmailOrPhone { get; set; } = new ValidatableObject<string>();
        public ValidatableObject<string> Email { get; set; } = new ValidatableObject<string>();
        public ValidatableObject<string> FullName { get; set; } = new ValidatableObject<string>();
        public ValidatableObject<string> Password { get; set; } = new ValidatableObject<string>();
        public ValidatableObject<string> ConfirmPassword { get; set; } = new ValidatableObject<string>();
        public ValidatableObject<bool> AcceptPolicy { get; set; } = new ValidatableObject<bool>();
        public ValidatableObject<string> UserId { get; set; } = new ValidatableObject<string>();
        public ValidatableObject<int> Country { get; set; } = new ValidatableObject<int>();
        public ValidatableObject<int> Governorate { get; set; } = new ValidatableObject<int>();
        public ValidatableObject<int> YOB { get; set; } = new ValidatableObject<int>();
        public ValidatableObject<int> Gender { get; set; } = new ValidatableObject<int>();
        public ValidatableObject<int> StudyingYear { get; set; } = new ValidatableObject<int>();
        public ValidatableObject<string> MobileNumber { get; set; } = new ValidatableObject<string>();
        public ValidatableObject<int> AvatarId { get; set; } = new ValidatableObject<int>();
        public ValidatableObject<string> FacebookId { get; set; } = new ValidatableObject<string>();
        public ValidatableObject<string> GoogleId { get; set; } = new ValidatableObject<string>();
        public ValidatableObject<string> MicrosoftId { get; set; } = new ValidatableObject<string>();

        private int userRole;
        public int UserRole
        {
            get => userRole;
            set => SetProperty(ref userRole, value);
        }

        /// <summary>
        /// Set only while a social sign-up has given an id; null otherwise.
        /// </summary>
        public FacebookViewModel FacebookViewModel { get; set; }
        public GoogleViewModel GoogleViewModel { get; set; }
        public MicrosoftViewModel MicrosoftViewModel { get; set; }

        protected BaseAccount()
        {
            EmailOrPhone.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = Strings.ValidationEmailOrPhoneEmptyMessage });
            FullName.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = Strings.ValidationFullNameEmptyMessage });
            Password.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = Strings.ValidationPasswordEmptyMessage });
            Password.Validations.Add(new IsValidMinimumLengthRule<string> { ValidationMessage = Strings.ValidationPasswordMinimumMessage });
            AcceptPolicy.Validations.Add(new IsNotFalseRule<bool> { ValidationMessage = Strings.ValidationAcceptPolicyFalseMessage });
            StudyingYear.Validations.Add(new IsNotZeroRule<int> { ValidationMessage = Strings.ValidationStudyinYearNotEqualZeroMessage });
        }

        /// <summary>
        /// An existing account (after registration or from the profile): what it already holds.
        /// </summary>
        protected BaseAccount(User user) : this()
        {
            UserId.Value = user.UserId;
            UserRole = user.UserRole;
            FullName.Value = user.FullName;
            Email.Value = user.Email;
            MobileNumber.Value = user.MobileNumber;
            EmailOrPhone.Value = !string.IsNullOrEmpty(user.Email) ? user.Email : user.MobileNumber;
            StudyingYear.Value = user.StudingYear;
            Country.Value = user.Country;
            Governorate.Value = user.Governorate;
            YOB.Value = user.YOB;
            Gender.Value = user.Gender;
            AvatarId.Value = user.AvatarId;
            FacebookId.Value = user.FacebookId;
            GoogleId.Value = user.GoogleId;
            MicrosoftId.Value = user.OfficeId;
        }

        /// <summary>
        /// Step one, the registration form.
        /// </summary>
        public abstract bool IsValid();

        /// <summary>
        /// Step two, the profile: a name, and a mobile of 11 digits starting 01 when one is given.
        /// </summary>
        public virtual bool IsValidStepTwo()
        {
            MobileNumber.Validations.Clear();
            if (!string.IsNullOrEmpty(MobileNumber.Value))
            {
                MobileNumber.Validations.Add(new IsValidMinimumLengthRule<string> { Min = 11, ValidationMessage = Strings.ValidationPhoneWrongMessage });
                MobileNumber.Validations.Add(new IsStartingWithValidNumberRule<string> { ValidationMessage = Strings.ValidationPhoneStartsWithMessage });
            }
            bool isFullNameValid = FullName.Validate();
            bool isMobileValid = MobileNumber.Validate();
            return isFullNameValid && isMobileValid;
        }

        /// <summary>
        /// Rules that depend on what was typed: the e-mail-or-mobile text becomes the e-mail or the
        /// mobile (11 digits), and the confirmation must equal the password as it is now.
        /// </summary>
        public void AddRunTimeValues()
        {
            string emailOrPhone = EmailOrPhone.Value?.Trim();
            while (EmailOrPhone.Validations.Count > 1)
            {
                EmailOrPhone.Validations.RemoveAt(1);
            }
            if (!string.IsNullOrEmpty(emailOrPhone) && emailOrPhone.All(char.IsDigit))
            {
                MobileNumber.Value = emailOrPhone;
                Email.Value = string.Empty;
                EmailOrPhone.Validations.Add(new IsValidMinimumLengthRule<string> { Min = 11, ValidationMessage = Strings.ValidationPhoneWrongMessage });
                EmailOrPhone.Validations.Add(new IsStartingWithValidNumberRule<string> { ValidationMessage = Strings.ValidationPhoneStartsWithMessage });
            }
            else
            {
                Email.Value = emailOrPhone;
                MobileNumber.Value = string.Empty;
                EmailOrPhone.Validations.Add(new IsValidEmailPatternRule<string> { ValidationMessage = Strings.ValidationEmailWrongMessage });
            }

            ConfirmPassword.Validations.Clear();
            ConfirmPassword.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = Strings.ValidationConfirmPasswordEmptyMessage });
            ConfirmPassword.Validations.Add(new IsPasswordMatchRule<string> { ValidationMessage = Strings.ValidationWrongPasswordMatchingMessage, Password = Password.Value });
        }

        public void ClearPreviousSocialObjects()
        {
            FacebookViewModel = null;
            GoogleViewModel = null;
            MicrosoftViewModel = null;
            FacebookId.Value = string.Empty;
            GoogleId.Value = string.Empty;
            MicrosoftId.Value = string.Empty;
        }

        /// <summary>
        /// A sign-in that gives no id (the user cancelled) leaves no social sub-form behind, so it
        /// neither links anything nor blocks the form.
        /// </summary>
        public async Task FacebookRegsiter(IFacebookService facebookService)
        {
            var facebook = new FacebookViewModel(facebookService);
            await facebook.FetchUserProfile();
            if (facebook.IsValid())
            {
                FacebookViewModel = facebook;
                FacebookId.Value = facebook.FacebookId.Value;
            }
        }

        public async Task GoogleRegister(IGoogleService googleService)
        {
            var google = new GoogleViewModel(googleService);
            await google.FetchUserProfile();
            if (google.IsValid())
            {
                GoogleViewModel = google;
                GoogleId.Value = google.GoogleId.Value;
            }
        }

        public async Task MicrosoftRegister(IMicrosoftAuthService microsoftService)
        {
            var microsoft = new MicrosoftViewModel(microsoftService);
            await microsoft.FetchUserProfile();
            if (microsoft.IsValid())
            {
                MicrosoftViewModel = microsoft;
                MicrosoftId.Value = microsoft.MicrosoftId.Value;
            }
        }

        /// <summary>
        /// The fields as the service takes them; the password only as its hash, and none when no
        /// password was typed (the profile forms have none).
        /// </summary>
        public LMS_RegisterUser GetValidRegisteredUserObject()
        {
            return new LMS_RegisterUser
            {
                userId = UserId.Value,
                fullName = FullName.Value?.Trim(),
                email = Email.Value ?? string.Empty,
                mobileNumber = MobileNumber.Value ?? string.Empty,
                passwordHash = string.IsNullOrEmpty(Password.Value) ? null : Password.Value.Encrypt(true),
                googleId = GoogleId.Value ?? string.Empty,
                facebookId = FacebookId.Value ?? string.Empty,
                studingYear = StudyingYear.Value,
                userRole = UserRole,
                country = Country.Value,
                governorate = Governorate.Value,
                YOB = YOB.Value,
                gender = Gender.Value,
                AvatarId = AvatarId.Value,
                sendEmail = !string.IsNullOrEmpty(Email.Value)
            };
        }
    }
}
