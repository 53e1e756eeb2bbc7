using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;

namespace Evvotix.Validator
{
    /// <summary>
    /// Runs the data-annotation attributes on the properties of one model (a ValidatableBase) and
    /// keeps the messages per property name. Views read them through the indexer, as in
    /// Errors[EmailOrPhone]; every change raises ErrorsChanged and the indexer's change
    /// notification so those bindings refresh.
    /// </summary>
    public class Validator : BindableBase
    {
        private readonly INotifyPropertyChanged entityToValidate;
        private readonly Dictionary<string, ReadOnlyCollection<string>> errors = new Dictionary<string, ReadOnlyCollection<string>>();

        /// <summary>
        /// Shared "no errors" value, returned for every property without errors. It is never null,
        /// so views bound to it can always count it.
        /// </summary>
        public static ReadOnlyCollection<string> EmptyErrorsCollection { get; } = new ReadOnlyCollection<string>(new List<string>());

        public Validator(INotifyPropertyChanged entityToValidate)
        {
            this.entityToValidate = entityToValidate ?? throw new ArgumentNullException(nameof(entityToValidate));
        }

        /// <summary>
        /// On by default. While off, ValidateProperty and ValidateProperties report valid without
        /// checking and leave the stored errors as they are.
        /// </summary>
        public bool IsValidationEnabled { get; set; } = true;

        /// <summary>
        /// The sender is the validated model, not this validator.
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        public ReadOnlyCollection<string> this[string propertyName]
        {
            get
            {
                if (propertyName != null && errors.TryGetValue(propertyName, out var propertyErrors))
                {
                    return propertyErrors;
                }

                return EmptyErrorsCollection;
            }
        }

        /// <summary>
        /// A copy: later validation does not change the dictionary returned here.
        /// </summary>
        public ReadOnlyDictionary<string, ReadOnlyCollection<string>> GetAllErrors()
        {
            return new ReadOnlyDictionary<string, ReadOnlyCollection<string>>(new Dictionary<string, ReadOnlyCollection<string>>(errors));
        }

        /// <summary>
        /// Replaces all stored errors, for example with errors the server returned. Properties that
        /// are missing from entityErrors are cleared.
        /// </summary>
        public void SetAllErrors(IDictionary<string, ReadOnlyCollection<string>> entityErrors)
        {
            if (entityErrors == null)
            {
                throw new ArgumentNullException(nameof(entityErrors));
            }

            foreach (var propertyName in errors.Keys.Except(entityErrors.Keys).ToList())
            {
                SetPropertyErrors(propertyName, EmptyErrorsCollection);
            }

            foreach (var entry in entityErrors)
            {
                SetPropertyErrors(entry.Key, entry.Value ?? EmptyErrorsCollection);
            }
        }

        /// <summary>
        /// Checks one property. A name that is not a public property of the model has no
        /// attributes to run, so it counts as valid.
        /// </summary>
        public bool ValidateProperty(string propertyName)
        {
            if (string.IsNullOrEmpty(propertyName))
            {
                throw new ArgumentNullException(nameof(propertyName));
            }

            if (!IsValidationEnabled)
            {
                return true;
            }

            var property = FindProperty(propertyName);
            if (property == null)
            {
                return true;
            }

            return Validate(property);
        }

        /// <summary>
        /// Checks every property that carries a validation attribute. All of them run, so each
        /// field shows its own message, and the result is true only when none failed.
        /// </summary>
        public bool ValidateProperties()
        {
            if (!IsValidationEnabled)
            {
                return true;
            }

            var isValid = true;
            foreach (var property in ValidatedProperties())
            {
                if (!Validate(property))
                {
                    isValid = false;
                }
            }

            return isValid;
        }

        private bool Validate(PropertyInfo property)
        {
            var attributes = property.GetCustomAttributes<ValidationAttribute>(true).ToList();
            var results = new List<ValidationResult>();

            if (attributes.Count > 0)
            {
                var context = new ValidationContext(entityToValidate) { MemberName = property.Name };

                // A [Required] attribute (or one derived from it) runs first; when it fails, the
                // other attributes are skipped and only its message is kept.
                System.ComponentModel.DataAnnotations.Validator.TryValidateValue(property.GetValue(entityToValidate), context, results, attributes);
            }

            var messages = results.Select(result => result.ErrorMessage).ToList();
            SetPropertyErrors(property.Name, messages.Count > 0 ? new ReadOnlyCollection<string>(messages) : EmptyErrorsCollection);

            return messages.Count == 0;
        }

        private void SetPropertyErrors(string propertyName, ReadOnlyCollection<string> propertyErrors)
        {
            // Nothing is raised when the messages are the same as before.
            if (this[propertyName].SequenceEqual(propertyErrors))
            {
                return;
            }

            if (propertyErrors.Count == 0)
            {
                errors.Remove(propertyName);
            }
            else
            {
                errors[propertyName] = propertyErrors;
            }

            ErrorsChanged?.Invoke(entityToValidate, new DataErrorsChangedEventArgs(propertyName));
            RaisePropertyChanged($"Item[{propertyName}]");
        }

        /// <summary>
        /// Looks from the model's own type down to its bases, so a property redeclared with
        /// "new" is found once, in its most derived form.
        /// </summary>
        private PropertyInfo FindProperty(string propertyName)
        {
            for (var type = entityToValidate.GetType(); type != null; type = type.BaseType)
            {
                var property = type.GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (property != null && property.CanRead && property.GetIndexParameters().Length == 0)
                {
                    return property;
                }
            }

            return null;
        }

        private IEnumerable<PropertyInfo> ValidatedProperties()
        {
            var seenNames = new HashSet<string>();
            for (var type = entityToValidate.GetType(); type != null; type = type.BaseType)
            {
                foreach (var property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    if (!property.CanRead || property.GetIndexParameters().Length > 0 || !seenNames.Add(property.Name))
                    {
                        continue;
                    }

                    if (property.GetCustomAttributes<ValidationAttribute>(true).Any())
                    {
                        yield return property;
                    }
                }
            }
        }
    }
}
