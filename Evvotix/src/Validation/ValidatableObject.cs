using Prism.Mvvm;
using System.Collections.Generic;
using System.Linq;

namespace Evvotix.Validation
{
    /// <summary>
    /// A form value with its own rules. Validate runs every rule against Value and keeps the
    /// message of each failed rule in Errors; the views show the first one through
    /// FirstErrorConverter and read IsValid for the field state.
    /// </summary>
    public class ValidatableObject<T> : BindableBase
    {
        private T storedValue;
        private List<string> errors = new List<string>();
        private bool isValid = true;

        /// <summary>
        /// The rules, in the order they are checked. Callers add and clear them freely, since
        /// some rules capture other fields' values when they are built.
        /// </summary>
        public List<IValidationRule<T>> Validations { get; } = new List<IValidationRule<T>>();

        public T Value
        {
            get { return storedValue; }
            set { SetProperty(ref storedValue, value); }
        }

        public List<string> Errors
        {
            get { return errors; }
            set { SetProperty(ref errors, value); }
        }

        /// <summary>
        /// True until a Validate call finds a failing rule, so an untouched field shows no error.
        /// </summary>
        public bool IsValid
        {
            get { return isValid; }
            set { SetProperty(ref isValid, value); }
        }

        /// <summary>
        /// The value's text, so a form can format the field itself (as the subscription form does
        /// with the mobile number).
        /// </summary>
        public override string ToString()
        {
            return Value?.ToString() ?? string.Empty;
        }

        /// <summary>
        /// Checks every rule, not only up to the first failure, and replaces Errors with a new
        /// list so bindings on Errors always refresh.
        /// </summary>
        public bool Validate()
        {
            Errors = Validations
                .Where(rule => !rule.Check(Value))
                .Select(rule => rule.ValidationMessage)
                .ToList();

            IsValid = Errors.Count == 0;

            return IsValid;
        }
    }
}
