/*
 * DataAnnotations attribute that ignores the value and passes only when the validated
 * RegisterViewModel has IsSocialAccount set. Otherwise it fails with the literal message "false",
 * and any other object type throws at the cast.
 */
using Evvotix.ViewModels;
using System.ComponentModel.DataAnnotations;

namespace Evvotix.Validator.CustomDataAnnotation
{
    public class IsSocialPassword : ValidationAttribute
    {

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            var registerViewModel = (RegisterViewModel)validationContext.ObjectInstance;
            if (registerViewModel.IsSocialAccount)
            {
                return ValidationResult.Success;
            }
            else
            {
                return new ValidationResult("false");

            }
        }


    }
}
