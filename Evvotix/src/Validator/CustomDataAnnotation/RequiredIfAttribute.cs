/*
 * RequiredAttribute variant that applies the required check only when another property, named in
 * the constructor, differs from a desired value. Both sides are compared by ToString. For example,
 * with a desired value of true, a bool property holding true skips the check, and one holding
 * false enforces it.
 */
using System.ComponentModel.DataAnnotations;

namespace Evvotix.Validator.CustomDataAnnotation
{
    public class RequiredIfAttribute : RequiredAttribute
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

        public RequiredIfAttribute(string propertyName, object desiredvalue)
        {
            PropertyName = propertyName;
            DesiredValue = desiredvalue;
        }


        protected override ValidationResult IsValid(object value, ValidationContext context)
        {
            var instance = context.ObjectInstance;
            var type = instance.GetType();
            // The property is read by name through reflection. A missing property throws here, and
            // a null property value throws on ToString in the next line.
            var proprtyvalue = type.GetProperty(PropertyName).GetValue(instance, null);
            if (proprtyvalue.ToString() != DesiredValue.ToString())
                return base.IsValid(value, context);
            return ValidationResult.Success;
        }

    }
}
