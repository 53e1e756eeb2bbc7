/*
 * Validation rule with two modes. When Min is 0 or below, a string passes if it has at least 7
 * consecutive characters; when Min is positive, the string must be exactly Min ASCII digits.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.RegularExpressions;

namespace Evvotix.Validation
{
    public class IsValidMinimumLengthRule<T> : IValidationRule<T>
    {
        public int Min
        {
            get;set;
        }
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
            // The pattern .{7,15} is unanchored, so a string longer than 15 characters still
            // matches on any 7-character run without a newline.
            Regex regex = new(@".{7,15}");

            if(Min > 0)
            {
                // For example, Min = 11 builds ^[0-9]{11}$, so "01234567890" passes and "0123"
                // fails.
                regex = new("^[0-9]{" + Min + "}$");
            }
            string input = value as string;
            if (regex.IsMatch(input))
            {
                return true;
            }
            return false;
        }
    }
}
