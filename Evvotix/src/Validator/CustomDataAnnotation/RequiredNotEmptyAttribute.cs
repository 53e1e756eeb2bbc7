/*
 * RequiredAttribute variant in which any non-empty string passes, including whitespace-only
 * strings such as " " that the base rule rejects by default. Values that are not strings use the
 * base rule.
 */
using System.ComponentModel.DataAnnotations;

namespace Evvotix.Validator.CustomDataAnnotation
{
    public class RequiredNotEmptyAttribute : RequiredAttribute
    {
        public override bool IsValid(object? value)
        {
            if (value is string s)
            {
                return !string.IsNullOrEmpty(s);
            }

            return base.IsValid(value);
        }
    }
}
