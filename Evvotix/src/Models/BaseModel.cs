/*
 * Bindable base that, on construction, seeds the current term number and the term list from
 * ConfigurationConstant and preselects the matching term.
 */
using Prism.Mvvm;
using Evvotix.Constant;
using System.Collections.Generic;
using System.Linq;

namespace Evvotix.Models
{
    public class BaseModel : BindableBase
    {
        private int _onlineTerm;
        public int CurrentTerm
        {
            get => _onlineTerm;
            set
            {
                if (_onlineTerm == value)
                    return;

                SetProperty(ref _onlineTerm, value);
            }
        }

        private List<Term> _onlineTerms;
        public List<Term> OnlineTerms
        {
            get => _onlineTerms;
            set
            {
                // Equals on two lists compares references, so a new list with identical contents
                // still counts as a change and notifies.
                if (Equals(OnlineTerms, value))
                    return;

                SetProperty(ref _onlineTerms, value);
            }
        }

        private Term _selectedTerm;
        public Term SelectedTerm
        {
            get => _selectedTerm;
            set
            {
                if (Equals(_selectedTerm, value))
                    return;

                SetProperty(ref _selectedTerm, value);
            }
        }  

        public BaseModel() 
        {
            CurrentTerm = ConfigurationConstant.CurrentTerm;
            OnlineTerms = ConfigurationConstant.Term;
            // Selects the first term whose TermId equals CurrentTerm. With CurrentTerm 2 and terms
            // with ids 1 and 2, the second one is selected; with no match or an empty list, the
            // result is null. FirstOrDefault throws if the configured list is null.
            SelectedTerm = OnlineTerms.FirstOrDefault(t => t.TermId == CurrentTerm);
        }


    }
}
