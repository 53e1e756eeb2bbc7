/*
 * DataAnnotations attribute for a field that takes either a mobile number or an email address. The
 * check is skipped when the validated object is exactly a RegisterViewModel with IsSocialAccount
 * set. Otherwise an all-digit string must be exactly 11 ASCII digits, and any other string must
 * pass EmailAddressAttribute, with each branch returning its own fixed Arabic message. Null fails
 * with the formatted ErrorMessage.
 */
using Evvotix.ViewModels;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text.RegularExpressions;

namespace Evvotix.Validator.CustomDataAnnotation
{
    public class EmailOrPhoneAttribute : ValidationAttribute
    {
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {

            // The GetType() equality matches RegisterViewModel itself but not its subclasses, so
            // subclasses are always checked.
            if ((validationContext.ObjectInstance).GetType() == typeof(RegisterViewModel) && ((RegisterViewModel)validationContext.ObjectInstance).IsSocialAccount)
            {
                return ValidationResult.Success;
            }

            if (value is not null)
            {
                var _value = value as string;
                // An empty string satisfies All, takes the phone branch, and fails the 11-digit
                // pattern.
                if (_value.All(char.IsDigit))
                {
                    if (IsValidPhoneNumber(_value))
                    {
                        return ValidationResult.Success;
                    }

                    return new ValidationResult("من فضلك قم بإدخال رقم موبايل صحيح (يتكون من 11 رقمًا)");


                }
                else
                {
                    if (IsValidEmailAddress(_value))
                    {
                        return ValidationResult.Success;
                    }

                    return new ValidationResult("من فضلك قم بإدخال بريد إلكتروني صحيح");
                }

            }
            else
            {
                return new ValidationResult(FormatErrorMessage(validationContext.DisplayName));
            }

        }
        private bool IsValidEmailAddress(string emailToValidate)
        {
            EmailAddressAttribute emailAddressAttribute = new EmailAddressAttribute();
            return emailAddressAttribute.IsValid(emailToValidate);


        }
        private bool IsValidPhoneNumber(string phoneNumberToValidate)
        {
            // The anchored pattern requires exactly 11 digits, so a 10-digit or 12-digit string
            // fails.
            Regex Regex = new("^([0-9]{11})$");
            return Regex.IsMatch(phoneNumberToValidate);
        }
    }
}
