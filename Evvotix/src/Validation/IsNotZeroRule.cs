/*
 * Validation rule that converts the value with Convert.ToInt32 and passes only for results greater
 * than zero; null, zero and negatives fail.
 */
using System;

namespace Evvotix.Validation
{
    public class IsNotZeroRule<T> : IValidationRule<T>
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

            // Convert.ToInt32 rounds fractional values, so 0.4 becomes 0 and fails. Out-of-range
            // values throw OverflowException.
            if (Convert.ToInt32(value) <= 0)
            {
                return false;
            }

            return true;
        }
    }
}
