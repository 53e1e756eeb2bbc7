/*
 * Validation rule that passes when the string contains a character from [0+], then one from [1+],
 * then a digit, for example "012" or "+15"; null fails.
 */
using System.Text.RegularExpressions;

namespace Evvotix.Validation
{
    public class IsStartingWithValidNumberRule<T> : IValidationRule<T>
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
            // The pattern is unanchored, and + inside the brackets is a literal plus, so "abc0123"
            // also matches.
            Regex regex = new(@"[0+][1+]\d");
            string input = value as string;
            if (regex.IsMatch(input))
            {
                return true;
            }
            return false;
        }
    }
}
