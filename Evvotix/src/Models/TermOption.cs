/*
 * Extends Term with an IsSelected flag that notifies under its caller member name, and only when
 * the value actually changes.
 */
using Prism.Mvvm;

namespace Evvotix.Models
{
    public class TermOption:Term
    {
        #region Members
        bool _IsSelected;
        #endregion

        #region Data
        public bool IsSelected
        {
            get
            {
                return _IsSelected;
            }
            set
            {
                if (_IsSelected == value)
                    return;

                _IsSelected = value;
                RaisePropertyChanged();
            }
        }
        #endregion
    }
}
