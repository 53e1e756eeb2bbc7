/*
 * Validation rule that passes when the value, cast to string, contains only digit characters; null
 * fails.
 */
using System.Linq;

namespace Evvotix.Validation
{
    public class IValidMobileNumberRule<T> : IValidationRule<T>
    {
        public string ValidationMessage
        {
            get; set;
        }

        public bool Check(T value)
        {
            if (value is null)
            {
                return false;
            }
            var _value = value as string;
            // All returns true for an empty string, so "" passes. char.IsDigit also accepts
            // non-ASCII decimal digits.
            if (_value.All(char.IsDigit))
            {
                return true;
            }

            return false;
        }
    }
}
