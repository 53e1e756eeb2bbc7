/*
 * DataAnnotations attribute that passes when the DateTime value is today or later on the local
 * clock; null fails with the formatted ErrorMessage.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Evvotix.Validator.CustomDataAnnotation
{
    public class FutureDate : ValidationAttribute
    {
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            if (value is not null)
            {
                // A value of any type other than DateTime throws InvalidCastException at this
                // unboxing.
                var _value = (DateTime)value;
                DateTime presentDate = DateTime.Today.Date;
                // presentDate is midnight, so any time today passes and any time yesterday fails.
                if (_value >= presentDate)
                {
                    return ValidationResult.Success;
                }

                return new ValidationResult(FormatErrorMessage(validationContext.DisplayName));
            }

            return new ValidationResult(FormatErrorMessage(validationContext.DisplayName));

        }
    }
}
