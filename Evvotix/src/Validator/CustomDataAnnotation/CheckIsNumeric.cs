/*
 * DataAnnotations attribute, allowed once per field or property, that passes only strings of one
 * to four ASCII digits, such as "7" or "1234". Values such as "12345", "" and null fail with the
 * formatted ErrorMessage.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Text.RegularExpressions;

namespace Evvotix.Validator.CustomDataAnnotation
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class CheckIsNumeric : ValidationAttribute
    {
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {

            if (value is not null)
            {
                // A non-string value casts to null, and Regex.IsMatch then throws
                // ArgumentNullException.
                var _value = value as string;
                if (IsValidPhoneNumber(_value))
                {
                    return ValidationResult.Success;
                }

                return new ValidationResult(FormatErrorMessage(validationContext.DisplayName));

            }


            return new ValidationResult(FormatErrorMessage(validationContext.DisplayName));
           

        }
        private bool IsValidEmailAddress(string emailToValidate)
        {
            EmailAddressAttribute emailAddressAttribute = new EmailAddressAttribute();
            return emailAddressAttribute.IsValid(emailToValidate);
        }
        private bool IsValidPhoneNumber(string phoneNumberToValidate)
        {
            // The pattern is anchored at both ends, so any non-digit or a fifth digit makes the
            // match fail.
            Regex Regex = new("^([0-9]{1,4})$");
            return Regex.IsMatch(phoneNumberToValidate);
        }
    }
}
