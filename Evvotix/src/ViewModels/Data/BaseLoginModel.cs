using Evvotix.Constant;
using Evvotix.DTO.Refit;
using Evvotix.Helpers;
using Evvotix.Services.Interfaces.Authentication;
using Evvotix.Validation;
using Prism.Mvvm;
using System.Linq;
using System.Threading.Tasks;

namespace Evvotix.ViewModels.Data
{
    /// <summary>
    /// What one way of signing in fills in: an e-mail or mobile with a password, or the id that a
    /// Facebook, Google or Microsoft sign-in returned. Each kind says which of its fields must be
    /// valid, and the login request carries only the fields that kind filled in.
    /// </summary>
    public abstract class BaseLoginModel : BindableBase
    {
        public ValidatableObject<string> EmailOrPhone { get; set; } = new ValidatableObject<string>();
        public ValidatableObject<string> Email { get; set; } = new ValidatableObject<string>();
        public ValidatableObject<string> MobileNumber { get; set; } = new ValidatableObject<string>();
        public ValidatableObject<string> Password { get; set; } = new ValidatableObject<string>();
        public ValidatableObject<string> FacebookId { get; set; } = new ValidatableObject<string>();
        public ValidatableObject<string> GoogleId { get; set; } = new ValidatableObject<string>();
        public ValidatableObject<string> MicrosoftId { get; set; } = new ValidatableObject<string>();

        public abstract bool IsValid();

        /// <summary>
        /// Asks the sign-in provider for the user's id; the local login has nothing to ask.
        /// </summary>
        public virtual Task RegisterModel()
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// The password goes out only as its hash; empty fields go out empty.
        /// </summary>
        public LMS_LoginUser GetValidLoggedInUserObject()
        {
            return new LMS_LoginUser
            {
                Email = Email.Value ?? string.Empty,
                MobileNumber = MobileNumber.Value ?? string.Empty,
                PasswordHash = string.IsNullOrEmpty(Password.Value) ? string.Empty : Password.Value.Encrypt(true),
                FacebookId = FacebookId.Value ?? string.Empty,
                GoogleId = GoogleId.Value ?? string.Empty,
                OfficeId = MicrosoftId.Value ?? string.Empty
            };
        }
    }

    /// <summary>
    /// Sign-in with an e-mail or a mobile number and a password. A text made only of digits is
    /// taken as a mobile number, anything else as an e-mail.
    /// </summary>
    public class LocalLogin : BaseLoginModel
    {
        public LocalLogin(string emailOrPhone, string password)
        {
            EmailOrPhone.Value = emailOrPhone?.Trim();
            Password.Value = password;
            FacebookId.Value = string.Empty;
            GoogleId.Value = string.Empty;
            MicrosoftId.Value = string.Empty;

            EmailOrPhone.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = Strings.ValidationEmailOrPhoneEmptyMessage });
            Password.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = Strings.ValidationPasswordEmptyMessage });

            if (IsMobile(EmailOrPhone.Value))
            {
                MobileNumber.Value = EmailOrPhone.Value;
                Email.Value = string.Empty;
                EmailOrPhone.Validations.Add(new IsStartingWithValidNumberRule<string> { ValidationMessage = Strings.ValidationPhoneStartsWithMessage });
            }
            else
            {
                Email.Value = EmailOrPhone.Value;
                MobileNumber.Value = string.Empty;
                if (!string.IsNullOrEmpty(EmailOrPhone.Value))
                {
                    EmailOrPhone.Validations.Add(new IsValidEmailPatternRule<string> { ValidationMessage = Strings.ValidationEmailWrongMessage });
                }
            }
        }

        public static bool IsMobile(string text)
        {
            return !string.IsNullOrEmpty(text) && text.All(char.IsDigit);
        }

        /// <summary>
        /// Both fields are checked, so each shows its own message in one pass.
        /// </summary>
        public override bool IsValid()
        {
            bool isEmailOrPhoneValid = EmailOrPhone.Validate();
            bool isPasswordValid = Password.Validate();
            return isEmailOrPhoneValid && isPasswordValid;
        }
    }

    /// <summary>
    /// Sign-in through Facebook; only FacebookId decides validity.
    /// </summary>
    public class FacebookModel : BaseLoginModel
    {
        public IFacebookService _facebookService { get; set; }

        public FacebookModel(IFacebookService facebookService)
        {
            Email.Value = string.Empty;
            MobileNumber.Value = string.Empty;
            Password.Value = string.Empty;
            GoogleId.Value = string.Empty;
            MicrosoftId.Value = string.Empty;
            _facebookService = facebookService;
            FacebookId.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = "" });
        }

        /// <summary>
        /// A cancelled or failed sign-in gives a profile without an id, so IsValid then fails.
        /// </summary>
        public async override Task RegisterModel()
        {
            if (_facebookService != null)
            {
                var profile = await _facebookService.LoginUserAsync();
                FacebookId.Value = profile?.Id;
            }
        }

        public override bool IsValid()
        {
            return FacebookId.Validate();
        }
    }

    /// <summary>
    /// Sign-in through Google; only GoogleId decides validity.
    /// </summary>
    public class GoogleModel : BaseLoginModel
    {
        public IGoogleService _googleService { get; set; }

        public GoogleModel(IGoogleService googleService)
        {
            Email.Value = string.Empty;
            MobileNumber.Value = string.Empty;
            Password.Value = string.Empty;
            FacebookId.Value = string.Empty;
            MicrosoftId.Value = string.Empty;
            _googleService = googleService;
            GoogleId.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = "" });
        }

        public async override Task RegisterModel()
        {
            if (_googleService != null)
            {
                var user = await _googleService.LoginAsync();
                GoogleId.Value = user?.Id;
            }
        }

        public override bool IsValid()
        {
            return GoogleId.Validate();
        }
    }
}
