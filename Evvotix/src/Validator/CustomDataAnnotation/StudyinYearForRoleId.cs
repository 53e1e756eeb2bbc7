/*
 * DataAnnotations attribute that ignores the value and reads the RegisterViewModel directly. When
 * UserRole is 1, StudingYear must be non-zero, or a fixed Arabic message is returned. Every other
 * role passes.
 */
using Evvotix.ViewModels;
using System.ComponentModel.DataAnnotations;

namespace Evvotix.Validator.CustomDataAnnotation
{
    public class StudyinYearForRoleId : ValidationAttribute
    {

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            // The cast throws InvalidCastException when the validated object is not a
            // RegisterViewModel.
            var registerViewModel = (RegisterViewModel)validationContext.ObjectInstance;
            if (registerViewModel.UserRole is not 1)
            {
                return ValidationResult.Success;
            }

            // A StudingYear of 0 counts as no selection, while any other number, including a
            // negative one, passes.
            if (registerViewModel.StudingYear is 0)
            {
                return new ValidationResult("من فضلك قم باختيار سنة دراسية");
            }
            else
            {
                return ValidationResult.Success;
            }
        }
    }
}
