using Evvotix.Constant;
using Evvotix.Helpers;
using Evvotix.Models;
using Evvotix.Validation;

namespace Evvotix.ViewModels.Data
{
    /// <summary>
    /// The change-password form: the current password, the new one (at least 7 characters and not
    /// the current one) and its confirmation. The service gets both passwords as hashes.
    /// </summary>
    public class PasswordEditViewModel
    {
        public ValidatableObject<string> OldPassword { get; set; } = new ValidatableObject<string>();
        public ValidatableObject<string> Password { get; set; } = new ValidatableObject<string>();
        public ValidatableObject<string> ConfirmPassword { get; set; } = new ValidatableObject<string>();

        public PasswordEditViewModel()
        {
        }

        /// <summary>
        /// Starts with the current password already given.
        /// </summary>
        public PasswordEditViewModel(string oldPassword) : this()
        {
            OldPassword.Value = oldPassword;
        }

        /// <summary>
        /// The rules that compare fields take the values as they are now, so they are built anew
        /// for each check; every field is checked, so each shows its own message.
        /// </summary>
        public bool IsValid()
        {
            OldPassword.Validations.Clear();
            Password.Validations.Clear();
            ConfirmPassword.Validations.Clear();
            OldPassword.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = Strings.ValidationOldPasswordEmptyMessage });
            Password.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = Strings.ValidationPasswordEmptyMessage });
            Password.Validations.Add(new IsValidMinimumLengthRule<string> { ValidationMessage = Strings.ValidationPasswordMinimumMessage });
            Password.Validations.Add(new IsNotTheSameRule<string> { OldValue = OldPassword.Value, ValidationMessage = Strings.ValidationNewPasswordNotEqualOldMessage });
            ConfirmPassword.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = Strings.ValidationConfirmPasswordEmptyMessage });
            ConfirmPassword.Validations.Add(new IsPasswordMatchRule<string> { Password = Password.Value, ValidationMessage = Strings.ValidationWrongPasswordMatchingMessage });

            bool isOldPasswordValid = OldPassword.Validate();
            bool isPasswordValid = Password.Validate();
            bool isConfirmPasswordValid = ConfirmPassword.Validate();
            return isOldPasswordValid && isPasswordValid && isConfirmPasswordValid;
        }

        public PasswordEditModel GetValidUpdatedPasswordModel()
        {
            return new PasswordEditModel
            {
                OldPasswordHash = OldPassword.Value.Encrypt(true),
                NewPasswordHash = Password.Value.Encrypt(true)
            };
        }
    }
}
