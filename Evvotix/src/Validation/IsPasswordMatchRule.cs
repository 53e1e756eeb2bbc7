/*
 * Validation rule that passes when the value, cast to string, equals the Password property, which
 * must be set before Check; null fails.
 */
using System;

namespace Evvotix.Validation
{
    public class IsPasswordMatchRule<T> : IValidationRule<T>
    {


        public string ValidationMessage
        {
            get; set;
        }

        public string Password
        {
            get;set;
        }


        public bool Check(T value)
        {
            if (value is null)
            {
                return false;
            }

            string confirmPassword = value as string;

            // The comparison is ordinal and case-sensitive. A non-string value casts to null and
            // matches only when Password is also null.
            if (String.Equals(Password, confirmPassword))
            {
                return true;
            }

            return false;
        }
    }
}
