/*
 * Validation rule that fails only for null, so empty strings and default value types such as 0
 * pass.
 */
namespace Evvotix.Validation
{
    public class IsNotNullRule<T> : IValidationRule<T>
    {
        public string ValidationMessage
        {
            get; set;
        }

        public bool Check(T value)
        {
            return value is not null;
        }
    }
}
