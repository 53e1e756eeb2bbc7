/*
 * DataAnnotations attribute for a bool member that passes only when the value is true.
 */
using System.ComponentModel.DataAnnotations;

namespace Evvotix.Validator.CustomDataAnnotation
{
    public class IsTrueAttribute : ValidationAttribute
    {
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            // A null or non-bool value throws at this unboxing cast instead of failing validation.
            if ((bool)value)
            {
                return ValidationResult.Success;
            }

            return new ValidationResult(FormatErrorMessage(validationContext.DisplayName));
        }
    }
}
