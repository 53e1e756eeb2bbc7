/*
 * Internal RequiredAttribute subclass whose IsValid ignores the decorated value and checks the
 * validated BaseAccountViewModel instead. Kid accounts and accounts with IsEmailNotMobile false
 * pass. Any other account must have a non-empty Email.
 */
using Evvotix.ViewModels;
using System.ComponentModel.DataAnnotations;

namespace Evvotix.Validator.CustomDataAnnotation
{
    class RequiredIfNotEqual : RequiredAttribute
    {
        private string PropertyName
        {
            get;
            set;
        }


        private object DesiredValue
        {
            get;
            set;
        }

        public RequiredIfNotEqual(string propertyName, object desiredvalue)
        {
            PropertyName = propertyName;
            DesiredValue = desiredvalue;
        }


        protected override ValidationResult IsValid(object value, ValidationContext context)
        {
            // The cast throws InvalidCastException for any other object type.
            var instance = (BaseAccountViewModel)context.ObjectInstance;

            // The Kid role is checked first, so a kid passes even with IsEmailNotMobile true and
            // no Email.
            if(instance.UserRole == Models.UserRole.Kid)
            {
                return ValidationResult.Success;
            }

            if (!instance.IsEmailNotMobile)
            {
                return ValidationResult.Success;
            }
            else
            {
                if (string.IsNullOrEmpty(instance.Email))
                {
                    return new ValidationResult( FormatErrorMessage(context.DisplayName));
                }
                return ValidationResult.Success;
            }
        }
    }
}
