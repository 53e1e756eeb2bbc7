/*
 * Validation rule that passes only when the value is a non-generic IList holding at least the
 * configured number of elements; null values and values that are not an IList fail.
 */
using System.Collections;

namespace Evvotix.Validation
{
    public class EnsureOneElementAtListRule<T> : IValidationRule<T>
    {
        /// <summary>
        /// Inclusive minimum count. With the default of 1, an empty list fails and a one-item list
        /// passes.
        /// </summary>
        readonly int _minElements;
        public string ValidationMessage
        {
            get; set;
        }

        public EnsureOneElementAtListRule(int minElements = 1)
        {
            _minElements = minElements;
        }

        public bool Check(T value)
        {
            if (value is null)
            {
                return false;
            }
            if (value is IList list)
            {
                if (list.Count >= _minElements)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
