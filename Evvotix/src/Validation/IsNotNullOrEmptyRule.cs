namespace Evvotix.Validation
{
    public class IsNotNullOrEmptyRule<T> : IValidationRule<T>
    {
        public string ValidationMessage
        {
            get; set;
        }

        /// <summary>
        /// Fails for null, for an empty text and for a text made only of spaces, so a field the
        /// user filled with blanks is still reported as missing.
        /// </summary>
        public bool Check(T value)
        {
            if (value is null)
            {
                return false;
            }

            return !string.IsNullOrWhiteSpace(value.ToString());
        }
    }
}
