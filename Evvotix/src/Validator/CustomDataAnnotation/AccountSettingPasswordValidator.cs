/*
 * DataAnnotations attribute for a password field. A string passes if it contains at least 7
 * consecutive characters, matched by the unanchored .{7,15} pattern, so strings longer than 15
 * characters pass too. A shorter string gets a fixed Arabic message, while null gets the formatted
 * ErrorMessage.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.RegularExpressions;

namespace Evvotix.Validator.CustomDataAnnotation
{
    public class AccountSettingPasswordValidator : ValidationAttribute
    {
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            Regex r = new Regex("[0-9]+");
            Regex r2 = new Regex("[A-Z]+");
            Regex r3 = new Regex(@".{7,15}");
            Regex r4 = new Regex("[a-z]+");
            Regex r5 = new Regex("[!@#$%^&*()_+=\\[{\\]};:<>|./?,-]");
            Regex r6 = new Regex("[a-zA-Z]");
            if (value is not null)
            {
                // A non-string value casts to null, and r3.IsMatch then throws
                // ArgumentNullException.
                var _value = value as string;
                if (!r3.IsMatch(_value))
                {
                    return new ValidationResult("من فضلك استخدم كلمة مرور مكونة من 7 حروف أو أرقام على الأقل");
                }



                else
                {
                    return ValidationResult.Success;
                }

            }

            // Only a null value reaches this line. FormatErrorMessage inserts the display name
            // into ErrorMessage.
            return new ValidationResult(FormatErrorMessage(validationContext.DisplayName));
        }
    }
}
