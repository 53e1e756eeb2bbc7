/*
 * Bindable term with an id and a name. Each setter skips unchanged values, comparing names
 * ordinally, and otherwise raises the matching PropertyNameConstants name. TermOption adds a
 * selection flag on top of it.
 */
using Prism.Mvvm;
using EvvoTix.Core.Utilities;
using System;

namespace Evvotix.Models
{
    public class Term : BindableBase
    {
        #region Data

        int _termId;
        public int TermId
        {
            get { return _termId; }
            set
            {
                if (_termId == value)
                    return;
                _termId = value;
                OnPropertyChanged(PropertyNameConstants.TermId);
            }
        }

        string _termName;
        public string TermName
        {
            get { return _termName; }
            set
            {
                if (string.Equals(_termName, value, StringComparison.Ordinal))
                    return;
                _termName = value;
                OnPropertyChanged(PropertyNameConstants.TermName);
            }
        }

        #endregion
    }
}
