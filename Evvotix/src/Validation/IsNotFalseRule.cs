/*
 * Validation rule that passes only when Convert.ToBoolean of the value yields true; null fails.
 */
using System;

namespace Evvotix.Validation
{
    public class IsNotFalseRule<T> : IValidationRule<T>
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
            else
            {
                // Convert.ToBoolean accepts bools, numbers (where non-zero is true) and the
                // strings "True" or "False"; other strings throw FormatException.
                if (Convert.ToBoolean(value) == true)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

        }
    }
}
