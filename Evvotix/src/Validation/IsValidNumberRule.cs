namespace Evvotix.Validation
{
    public class IsValidNumberRule<T> : IValidationRule<T>
    {
        public string ValidationMessage
        {
            get; set;
        }

        public bool Check(T value)
        {
            // A null value fails to parse. Numbers outside the int range fail to parse and return
            // false.
            if (!int.TryParse(value?.ToString(), out int convertedValue))
            {
                return false;
            }
            // Zero passes; negative numbers fail.
            return convertedValue >= 0;
        }
    }
}
