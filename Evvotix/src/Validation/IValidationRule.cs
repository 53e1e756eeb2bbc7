namespace Evvotix.Validation
{
    /// <summary>
    /// One check on a ValidatableObject's value. ValidationMessage is what the form shows when
    /// Check returns false.
    /// </summary>
    public interface IValidationRule<T>
    {
        string ValidationMessage
        {
            get; set;
        }

        bool Check(T value);
    }
}
