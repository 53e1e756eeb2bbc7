/*
 * DataAnnotations attribute that fails when the decorated value's string form equals that of
 * another property. The other property is named in the constructor and read by reflection.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Evvotix.Validator.CustomDataAnnotation
{
    public class NotEqualAttribute : ValidationAttribute
    {
        private string OtherProperty
        {
            get;
            set;
        }

        public NotEqualAttribute(string otherProperty)
        {
            OtherProperty = otherProperty;
        }


        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            // GetProperty returns null for an unknown or non-public name, and the GetValue call on
            // the next line then throws NullReferenceException.
            var otherProperty = validationContext.ObjectType.GetProperty(OtherProperty);
            var otherValue = otherProperty.GetValue(validationContext.ObjectInstance);

            // With no other value to compare against, any decorated value is accepted.
            if (otherValue == null)
            {
                return ValidationResult.Success;
            }

            // The comparison uses string forms. A null value never equals a non-null other value.
            if (value != null && value.ToString().Equals(otherValue.ToString()))
            {
                // Because the comparison uses string forms, an int 5 and a string "5" count as
                // equal, and letter case matters.
                return new ValidationResult(FormatErrorMessage(validationContext.DisplayName));
            }

            return ValidationResult.Success;


        }
    }
}
