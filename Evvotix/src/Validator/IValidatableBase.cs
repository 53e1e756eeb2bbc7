using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Evvotix.Validator
{
    /// <summary>
    /// A model whose data-annotation errors can be checked all at once and read back per property.
    /// </summary>
    public interface IValidatableBase
    {
        event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        ReadOnlyDictionary<string, ReadOnlyCollection<string>> GetAllErrors();

        bool ValidateProperties();
    }
}
