/*
 * Holds the fields of a password reset form on top of PinCodeViewModel and validates them together
 * with the inherited pin code and mobile number. The rules are rebuilt by AddRunTimeValidation on
 * every Isvalid call. As a result, the confirm-password match compares against the password as
 * typed at that moment, and the mobile and email rules depend on which field currently has a
 * value. HashedPassword passes the entered password through PasswordEncryption.
 */
using Evvotix.Helpers;
using Evvotix.Validation;

namespace Evvotix.ViewModels.Data
{
    public class ResetForgetPasswordViewModel : PinCodeViewModel
    {
        private ValidatableObject<string> emailOrPhone = new ValidatableObject<string>();
        private ValidatableObject<string> email = new ValidatableObject<string>();
        private ValidatableObject<string> password = new ValidatableObject<string>();
        private ValidatableObject<string> confirmPassword = new ValidatableObject<string>();

        public ResetForgetPasswordViewModel() { }
        public ValidatableObject<string> EmailOrPhone
        {
            get => emailOrPhone;
            set
            {
                if (Equals(EmailOrPhone,value))
                {
                    return;
                }
                emailOrPhone = value;
                // nameof yields only the last identifier, "EmailOrPhone", which matches this
                // property's own name. The same holds for the other setters here.
                OnPropertyChanged(nameof(Models.Forget.EmailOrPhone));
            }
        }
        public ValidatableObject<string> Email
        {
            get => email;
            set
            {
                if (Equals(Email, value))
                {
                    return;
                }
                email = value;
                OnPropertyChanged(nameof(Models.Forget.Email));
            }
        }
        public ValidatableObject<string> Password
        {
            get => password;
            set
            {
                if (Equals(Password, value))
                {
                    return;
                }
                password = value;
                OnPropertyChanged(nameof(Models.Forget.Password));
            }
        }
        public ValidatableObject<string> ConfirmPassword
        {
            get => confirmPassword;
            set
            {
                if (Equals(ConfirmPassword, value))
                {
                    return;
                }
                confirmPassword = value;
                OnPropertyChanged(nameof(Models.Forget.ConfirmPassword));
            }
        }

        /// <summary>
        /// Clearing first keeps repeated Isvalid calls from stacking duplicate rules on the same
        /// fields.
        /// </summary>
        private void AddRunTimeValidation()
        {
            Password.Validations.Clear();
            ConfirmPassword.Validations.Clear();
            MobileNumber.Validations.Clear();
            Email.Validations.Clear();
            // An empty MobileNumber gets no rule and so passes, and only a filled one gets the
            // not-empty rule. Email below follows the same pattern.
            if (!string.IsNullOrEmpty(MobileNumber.Value))
            {
                MobileNumber.Validations.Add(new IsNotNullOrEmptyRule<string>
                {
                    ValidationMessage = "من فضلك قم بإدخال رقم موبايل صحيح (يتكون من 11 رقمًا)",
                });
            }
            if (!string.IsNullOrEmpty(Email.Value))
            {
                Email.Validations.Add(new IsNotNullOrEmptyRule<string>
                {
                    ValidationMessage = "من فضلك قم بإدخال البريد الإلكتروني",
                });
            }
            Password.Validations.Add(new IsNotNullOrEmptyRule<string>
            {
                ValidationMessage = "من فضلك قم بإدخال كلمة المرور",
            });
            // No minimum is set here, so the length used is whatever IsValidMinimumLengthRule
            // defaults to.
            Password.Validations.Add(new IsValidMinimumLengthRule<string>
            {
                ValidationMessage = "من فضلك استخدم كلمة مرور مكونة من 7 حروف أو أرقام على الأقل",
            });
            ConfirmPassword.Validations.Add(new IsNotNullOrEmptyRule<string>
            {
                ValidationMessage = "من فضلك قم بإدخال كلمة المرور",
            });
            // The password value is copied into the rule at build time, which is why the rules
            // must be rebuilt before each validation.
            ConfirmPassword.Validations.Add(new IsPasswordMatchRule<string>
            {
                ValidationMessage = "كلمة المرور وتأكيد كلمة المرور غير متطابقين ",
                Password = Password.Value
            });
        }
      
        public string HashedPassword()
        {
           return PasswordEncryption.Encrypt(Password.Value, true);
        }
        /// <summary>
        /// All five Validate calls run before the results are combined, so every invalid field gets
        /// its message instead of stopping at the first failure.
        /// </summary>
        public override bool Isvalid()
        {
            AddRunTimeValidation();

            bool isPasswordValid = Password.Validate();
            bool isConfirmPasswordValid = ConfirmPassword.Validate();
            bool isPinCodeValid = VerifiedCode.Validate();
            bool isEmaileValid = Email.Validate();
            bool isMobileNumberValid = MobileNumber.Validate();

            return isPinCodeValid && isPasswordValid && isConfirmPasswordValid && isEmaileValid && isMobileNumberValid;
        }
    }
}
