/*
 * Validation rule that fails when the value's string form equals OldValue, so a new entry must
 * differ from a stored one. It derives from Prism's BindableBase so that setting OldValue or
 * ValidationMessage raises PropertyChanged for bindings. OldValue has to be set before Check is
 * called.
 */
using Prism.Mvvm;
using System;

namespace Evvotix.Validation
{
    public class IsNotTheSameRule<T> : BindableBase, IValidationRule<T>
    {
        string oldValue;
        public string OldValue
        {
            get { return this.oldValue; }
            set
            {
                // When the value is unchanged, the assignment and the notification are both
                // skipped, so setting the same string twice raises PropertyChanged only once.
                if (String.Equals(this.oldValue, value, StringComparison.Ordinal))
                    return;

                this.oldValue = value;
                OnPropertyChanged();
            }
        }

        string validationMessage;
        public string ValidationMessage
        {
            get { return this.validationMessage; }
            set
            {
                if (String.Equals(this.validationMessage, value, StringComparison.Ordinal))
                    return;

                this.validationMessage = value;
                OnPropertyChanged();
            }
        }


        public bool Check(T value)
        {
            if (value is null)
                return false;


            string password = value.ToString();

            // String.Equals without a comparison argument is ordinal and case-sensitive. While
            // OldValue is null, any non-null string form passes.
            if (String.Equals(OldValue, password))
                return false;


            return true;
        }
    }
}
