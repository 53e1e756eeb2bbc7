/*
 * DataAnnotations attribute that passes only when the value is a non-generic IList with at least
 * one element. Null, empty lists and values that are not an IList fail with the formatted
 * ErrorMessage.
 */
using System.Collections;
using System.ComponentModel.DataAnnotations;

namespace Evvotix.Validator.CustomDataAnnotation
{
    public class MustHaveOneElementAttribute : ValidationAttribute
    {
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            if (value is null)
            {
                return new ValidationResult(FormatErrorMessage(validationContext.DisplayName));
            }

            // The as IList cast yields null for collections such as HashSet<T> that implement only
            // generic interfaces, so those collections fail.
            var _value = value as IList;

            if (_value != null && _value.Count > 0)
            {
                return ValidationResult.Success;
            }

            return new ValidationResult(FormatErrorMessage(validationContext.DisplayName));
        }
    }
}
