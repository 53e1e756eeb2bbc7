/*
 * Validates a change of the account email: the new address, the current email and the password.
 * The rules for NewEmail and Password are built on demand rather than in the constructor, because
 * the duplicate-address rule needs the current Email value; IsValid rebuilds them itself before
 * checking. GetValidUpdatedEmailModel then packs the values into an EmailEditModel, with the
 * password run through PasswordEncryption.
 */
using Evvotix.Helpers;
using Evvotix.Models;
using Evvotix.Validation;

namespace Evvotix.ViewModels.Data
{
    public class EmailEditViewModel
    {
        public ValidatableObject<string> NewEmail { get; set; } = new ValidatableObject<string>();
        public ValidatableObject<string> EmailOrPhone { get; set; } = new ValidatableObject<string>();
        public ValidatableObject<string> Email { get; set; } = new ValidatableObject<string>();
        public ValidatableObject<string> MobileNumber { get; set; } = new ValidatableObject<string>();
        public ValidatableObject<string> Password { get; set; } = new ValidatableObject<string>();
        public EmailEditViewModel()
        {
            // Both constructors empty MobileNumber; this one also empties Email, while the other
            // takes the current address.
            Email.Value = string.Empty;
            MobileNumber.Value = string.Empty;
        }
        public EmailEditViewModel(string email)
        {
            Email.Value = email;
            MobileNumber.Value = string.Empty;
        }

        void AddEmailValidation()
        {
            // Clearing first makes repeated calls replace the rules instead of adding a second
            // copy of each.
            NewEmail.Validations.Clear();
            Password.Validations.Clear();
            NewEmail.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = "من فضلك قم بإدخال البريد الإلكتروني" });
            NewEmail.Validations.Add(new IsValidEmailPatternRule<string> { ValidationMessage = "من فضلك قم بإدخال بريد إلكتروني صحيح" });
            // OldValue copies Email.Value when the rules are built, so the comparison uses the
            // email as it stood at that moment.
            NewEmail.Validations.Add(new IsNotTheSameRule<string> { OldValue = Email.Value, ValidationMessage = "من فضلك قم بإدخال البريد الإلكتروني أو رقم موبايل" });
            Password.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = "من فضلك قم بإدخال كلمة المرور" });
            // No Min is set here, so whatever minimum the rule class has by default applies.
            Password.Validations.Add(new IsValidMinimumLengthRule<string> { ValidationMessage = "من فضلك استخدم كلمة مرور مكونة من 7 حروف أو أرقام على الأقل" });
        }

        void AddMobileNumberValidation()
        {
            // Only NewEmail is cleared, and Password keeps its existing rules. The rules added
            // here check NewEmail as a mobile number, with Min = 11 for its length.
            NewEmail.Validations.Clear();
            NewEmail.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = "من فضلك قم بإدخال رقم موبايل صحيح (يتكون من 11 رقمًا)" });
            NewEmail.Validations.Add(new IsValidMinimumLengthRule<string> { Min = 11, ValidationMessage = "من فضلك قم بإدخال رقم موبايل صحيح (يتكون من 11 رقمًا)" });
            NewEmail.Validations.Add(new IValidMobileNumberRule<string> { ValidationMessage = "من فضلك قم بإدخال رقم موبايل صحيح (يتكون من 11 رقمًا)" });
            NewEmail.Validations.Add(new IsStartingWithValidNumberRule<string> { ValidationMessage = "من فضلك ادخل رقم موبايل يبدا ب 01" });
        }

        public void AddRunTimeValues()
        {
            AddEmailValidation();
        }


        public EmailEditModel GetValidUpdatedEmailModel()
        {
            // Runs no validation and packs whatever the fields hold; NewMobileNumber comes from
            // MobileNumber, not from NewEmail.
            return new EmailEditModel
            {
                NewEmail = NewEmail.Value,
                PasswordHash = PasswordEncryption.Encrypt(Password.Value, true),
                NewMobileNumber = MobileNumber.Value,
            };
        }
        public bool IsValid()
        {
            // Rebuilding here replaces any mobile-number rules on NewEmail and refreshes OldValue
            // from the current Email.
            AddEmailValidation();
            var isNewEmailIsValid = NewEmail.Validate();
            var isEmailIsValid = Email.Validate();
            var isPasswordIsValid = Password.Validate();
            return isNewEmailIsValid
                    && isEmailIsValid
                    && isPasswordIsValid;
        }
    }
}
