/*
 * RequiredAttribute variant driven by two properties read by reflection. When the PropertyName
 * property differs from DesiredValue, the normal required check runs. When it matches, the value
 * passes only if the SourcePropertyName property differs from NotEqualValue; otherwise the field
 * fails without the value being examined. All comparisons use ToString.
 */
using System.ComponentModel.DataAnnotations;

namespace Evvotix.Validator.CustomDataAnnotation
{
    public class RequiredIfCountry : RequiredAttribute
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

        private string SourcePropertyName
        {
            get;
            set;
        }


        private object NotEqualValue
        {
            get;
            set;
        }

        public RequiredIfCountry(string propertyName, object desiredvalue, string sourcePropertyName, object notEqualValue)
        {
            PropertyName = propertyName;
            DesiredValue = desiredvalue;
            NotEqualValue = notEqualValue;
            SourcePropertyName = sourcePropertyName;
        }


        protected override ValidationResult IsValid(object value, ValidationContext context)
        {
            var instance = context.ObjectInstance;
            var type = instance.GetType();
            // Both properties must exist and hold non-null values; otherwise GetProperty, GetValue
            // or the later ToString calls throw.
            var propertyKeyValue = type.GetProperty(PropertyName).GetValue(instance, null);
            var sourcePropertyKeyValue = type.GetProperty(SourcePropertyName).GetValue(instance, null);
            // Example with DesiredValue "A" and NotEqualValue "B": key "C" enforces required, key
            // "A" with source "D" passes, and key "A" with source "B" fails.
            if (propertyKeyValue.ToString() != DesiredValue.ToString())
            {
                return base.IsValid(value, context);
            }
            else if (propertyKeyValue.ToString() == DesiredValue.ToString() && sourcePropertyKeyValue.ToString() != NotEqualValue.ToString())
            {
                return ValidationResult.Success;
            }

            return new ValidationResult(FormatErrorMessage(context.DisplayName));
        }

    }
}
