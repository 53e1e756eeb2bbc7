/*
 * Validation rule that converts the value with Convert.ToDateTime and passes when its date part is
 * today or later on the local clock; null fails.
 */
using System;

namespace Evvotix.Validation
{
    public class FutureDateRule<T> : IValidationRule<T>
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

            DateTime birthDate = Convert.ToDateTime(value);
            DateTime todaydate = DateTime.Now.Date;

            var calculatedDate = birthDate.Date.CompareTo(todaydate.Date);
            // CompareTo returns 0 for today, so today counts as valid; a date one day earlier
            // gives a negative result and fails.
            if (calculatedDate >= 0)
            {
                return true;
            }

            return false;
        }

    }
}
