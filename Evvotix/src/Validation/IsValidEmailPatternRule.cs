/*
 * Validation rule that hands the value, cast to string, to the DataAnnotations
 * EmailAddressAttribute check; null fails.
 */
using System.ComponentModel.DataAnnotations;

namespace Evvotix.Validation
{
    public class IsValidEmailPatternRule<T> : IValidationRule<T>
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
            // EmailAddressAttribute treats a null string as valid, so a non-string value that
            // casts to null passes.
            var emailPatternChecker = new EmailAddressAttribute();
            string email = value as string;
            return emailPatternChecker.IsValid(email);
        }
    }
}
