/*
 * DataAnnotations attribute that ignores the decorated value. It reads two DateTime properties by
 * name through reflection and passes only when the end-date property is later than the start-date
 * property. The constructor takes the end-date property name first, then the start-date name. Both
 * properties must exist on the validated object and hold DateTime values; otherwise GetProperty
 * returns null or the unboxing cast throws.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Evvotix.Validator.CustomDataAnnotation
{
    public class AfterStartDate : ValidationAttribute
    {
        private string EndDatePropertyName
        {
            get;
            set;
        }

        private string StartDatePropertyName
        {
            get;
            set;
        }

        public AfterStartDate(string EndDatePropertyName, string StartDatePropertyName)
        {
            this.EndDatePropertyName = EndDatePropertyName;
            this.StartDatePropertyName = StartDatePropertyName;
        }


        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            var otherProperty = validationContext.ObjectType.GetProperty(EndDatePropertyName);
            var newProperty = validationContext.ObjectType.GetProperty(StartDatePropertyName);
            DateTime otherDate = (DateTime)otherProperty.GetValue(validationContext.ObjectInstance, null);
            DateTime newDate = (DateTime)newProperty.GetValue(validationContext.ObjectInstance, null);

            // The comparison includes the time of day, so equal timestamps fail, and an end one
            // minute after the start passes.
            if (otherDate > newDate)
            {
                return ValidationResult.Success;
            }

            return new ValidationResult(FormatErrorMessage(validationContext.DisplayName));
        }
    }
}
