/*
 * DataAnnotations attribute for a required mobile number that passes only strings of exactly 11
 * ASCII digits. Unlike MobileNumberAttribute, it rejects null and empty values, and all failures
 * use the formatted ErrorMessage.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text.RegularExpressions;

namespace Evvotix.Validator.CustomDataAnnotation
{
    public class MobileNumberMust : ValidationAttribute
    {
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {

            if (value is not null)
            {
                var _value = value as string;
                // An empty string passes All and then fails the 11-digit pattern. A non-string
                // value casts to null, and All then throws ArgumentNullException.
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
                return new ValidationResult(FormatErrorMessage(validationContext.DisplayName));
            }

        }
        private bool IsValidPhoneNumber(string phoneNumberToValidate)
        {
            Regex Regex = new("^([0-9]{11})$");
            return Regex.IsMatch(phoneNumberToValidate);
        }
    }
}
