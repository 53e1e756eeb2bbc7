/*
 * DataAnnotations attribute for an optional mobile number. Null and empty strings pass, and any
 * other value must be exactly 11 ASCII digits or it fails with the formatted ErrorMessage.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text.RegularExpressions;

namespace Evvotix.Validator.CustomDataAnnotation
{
    public class MobileNumberAttribute : ValidationAttribute
    {
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {

            if (value is not null)
            {
                var _value = value as string;

                // IsNullOrEmpty also covers null, so a non-string value that casts to null passes
                // as well.
                if (string.IsNullOrEmpty(_value)) return ValidationResult.Success;


                // char.IsDigit admits non-ASCII digits, which then fail the [0-9] pattern. Both
                // failure paths return the same message, so a 10-digit "0123456789" and
                // "01234abcdef" fail alike.
                if (_value.All(char.IsDigit))
                {
                    if (IsValidPhoneNumber(_value))
                    {
                        return ValidationResult.Success;
                    }

                    return new ValidationResult(FormatErrorMessage(validationContext.DisplayName));

                }
                else
                {
                    return new ValidationResult(FormatErrorMessage(validationContext.DisplayName));           

                }

            }
            else
            {
                return ValidationResult.Success;
            }

        }
        private bool IsValidPhoneNumber(string phoneNumberToValidate)
        {
            Regex Regex = new("^([0-9]{11})$");
            return Regex.IsMatch(phoneNumberToValidate);
        }
    }
}
