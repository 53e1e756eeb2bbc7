/*
 * Gives bindable models validation by forwarding to a per-instance Validator that is built with
 * the model itself. Setters go through SetProperty, which stores the value and raises change
 * notification through Prism's BindableBase, then revalidates that one property while validation
 * is enabled. Error reads, bulk error setting and the ErrorsChanged event all forward to the same
 * Validator.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Prism.Mvvm;

namespace Evvotix.Validator
{
    public class ValidatableBase : BindableBase, IValidatableBase
    {
        private readonly Validator validator;

        public bool IsValidationEnabled
        {
            get { return validator.IsValidationEnabled; }
            set
            {
                // Returning early raises no change notification when the value does not change.
                if (IsValidationEnabled == value)
                {
                    return;
                }

                validator.IsValidationEnabled = value;
                OnPropertyChanged(nameof(IsValidationEnabled));
            }
        }

        public Validator Errors
        {
            get { return validator; }
        }

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged
        {
            // No handler list is kept here; subscriptions go straight to the validator's own
            // event.
            add { validator.ErrorsChanged += value; }
            remove { validator.ErrorsChanged -= value; }
        }

        public ValidatableBase()
        {
            validator = new Validator(this);
        }

        public ReadOnlyDictionary<string, ReadOnlyCollection<string>> GetAllErrors()
        {
            return validator.GetAllErrors();
        }

        public bool ValidateProperties()
        {
            return validator.ValidateProperties();
        }

        public void SetAllErrors(IDictionary<string, ReadOnlyCollection<string>> entityErrors)
        {
            validator.SetAllErrors(entityErrors);
        }

        protected override bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            var hasChanged = base.SetProperty(ref storage, value, propertyName);

            // Validation runs only after the value really changes and only for a non-blank name,
            // so assigning an equal value never revalidates.
            if (hasChanged &&
                !string.IsNullOrWhiteSpace(propertyName) &&
                validator.IsValidationEnabled)
            {
                validator.ValidateProperty(propertyName);
            }

            return hasChanged;
        }
    }
}
