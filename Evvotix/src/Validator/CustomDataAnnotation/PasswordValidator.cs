/*
 * DataAnnotations attribute for a password field. The check is skipped when the validated object
 * is exactly a RegisterViewModel with IsSocialAccount set. Otherwise a non-null string passes if
 * it contains any run of 7 characters. A shorter string gets a fixed Arabic message, and null gets
 * the formatted ErrorMessage.
 */
using Evvotix.ViewModels;
using System.ComponentModel.DataAnnotations;
using System.Text.RegularExpressions;

namespace Evvotix.Validator.CustomDataAnnotation
{
    public class PasswordValidator : ValidationAttribute
    {
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            // The type equality excludes subclasses of RegisterViewModel, so their passwords are
            // always checked.
            if ((validationContext.ObjectInstance).GetType() == typeof(RegisterViewModel) && ((RegisterViewModel)validationContext.ObjectInstance).IsSocialAccount)
            {
                return ValidationResult.Success;
            }

            Regex r = new Regex("[0-9]+");
            Regex r2 = new Regex("[A-Z]+");
            Regex r3 = new Regex(@".{7,15}");
            Regex r4 = new Regex("[a-z]+");
            Regex r5 = new Regex(@"[!@#$%^&*()_+=\[{\]};:<>|./?,-]");
            Regex r6 = new Regex("[a-zA-Z]");
            if (value is not null)
            {
                var _value = value as string;
                
                // The unanchored .{7,15} pattern matches any 7 consecutive characters without a
                // newline, so "abcdefgh" and a 40-character string both pass while "abc123" fails.
                if (!r3.IsMatch(_value))
                {
                    return new ValidationResult("من فضلك استخدم كلمة مرور مكونة من 7 حروف أو أرقام على الأقل");
                }
                


                else
                {
                    return ValidationResult.Success;
                }

            }

            return new ValidationResult(FormatErrorMessage(validationContext.DisplayName));
        }
    }
}
