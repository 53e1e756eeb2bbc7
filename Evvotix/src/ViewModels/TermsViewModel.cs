/*
 * Holds term picker state for two terms, 1 and 2: the option list, the selected option, and a
 * Selection string of "one" or "two". InitializeList builds the options, either from the given
 * terms or, when none are given, from a fixed pair. It then selects the option matching the
 * current term. SelectChoiceItem moves the selection and sets each option's IsSelected flag to
 * match. Changing Selection publishes the new value through ChangeTermEvent when an event
 * aggregator was supplied.
 */
using Prism.Events;
using Evvotix.EventAggregator;
using Evvotix.Models;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Xamarin.CommunityToolkit.ObjectModel;

namespace Evvotix.ViewModels
{
    public class TermsViewModel : BaseModel
    {
        IEventAggregator _eventAggregator;
        private ObservableRangeCollection<TermOption> _termsOptionList;
        public ObservableRangeCollection<TermOption> TermsOptionList
        {
            get
            {
                return _termsOptionList;
            }
            set
            {
                if (Equals(TermsOptionList, value))
                    return;
                _termsOptionList = value;
                OnPropertyChanged(nameof(TermsOptionList));
            }
        }
        private TermOption selectedTerm;
        public TermOption TermSelected { 
            get
            {
                return selectedTerm;
            }
            set
            {
                if (Equals(selectedTerm, value))
                    return;
                selectedTerm = value;
                RaisePropertyChanged(nameof(TermSelected));
            }
        }
        public TermsViewModel()
        {
            this.TermsOptionList = new ObservableRangeCollection<TermOption>();
            // This constructor leaves _eventAggregator null, so setting Selection on an instance
            // built this way publishes nothing.
            this.TermSelected = new TermOption { TermId = 2, TermName = "ترم تاني", IsSelected = true };
        }
        /// <summary>
        /// The selection field is written directly rather than through the Selection property, so
        /// building the view model publishes no ChangeTermEvent. A CurrentTerm of 1 gives "one";
        /// any other value gives "two".
        /// </summary>
        public TermsViewModel(IEventAggregator ea)
        {
            _eventAggregator = ea;
            selection = CurrentTerm == 1 ? "one" : "two";
            // TermSelected starts as a standalone term-2 option that is not in the still empty
            // TermsOptionList.
            this.TermSelected = new TermOption { TermId = 2, TermName = "ترم تاني", IsSelected = true };
            this.TermsOptionList = new ObservableRangeCollection<TermOption>();
        }

        private string groupName;

        public string GroupName
        {
            get { return groupName; }
            set
            {
                if (string.Equals(groupName, value))
                    return;
                groupName = value;
                RaisePropertyChanged(nameof(GroupName));
            }
        }

        private string selection;

        public string Selection
        {
            get { return selection; }
            set
            {
                if (string.Equals(selection, value))
                    return;
                selection = value;
                // SelectionTerm is notified together with Selection because its value is computed
                // from Selection.
                OnPropertyChanged(nameof(SelectionTerm));
                RaisePropertyChanged(nameof(Selection));
                // Every distinct change is published to ChangeTermEvent subscribers when an
                // aggregator is present; an equal value returns early and publishes nothing.
                _eventAggregator?.GetEvent<ChangeTermEvent>().Publish(value);

            }
        }

        private int selectionTerm;
        public int SelectionTerm
        {
            // Any Selection other than "one", including null, reads as term 2.
            get => Selection == "one" ? 1 : 2;
        }
        public void InitializeList(List<Term> items, int _currentTerm)
        {
            // With no terms, this branch replaces the collection instance and raises
            // TermsOptionList changed. The other branch keeps the same instance and replaces its
            // contents.
            if (items == null || items.Count == 0)
            {
                TermsOptionList = new ObservableRangeCollection<TermOption>{
                new TermOption(){TermId = 1,TermName="ترم اول",IsSelected=false},
                new TermOption(){TermId = 2,TermName="ترم تاني",IsSelected=true}
                };

                if (_currentTerm == 0)
                {
                    // A current term of 0 falls back to term 2 only in this branch. In the other
                    // branch 0 matches no option, and TermSelected becomes null.
                    _currentTerm = 2;
                }
                TermSelected = this.TermsOptionList.Where(t => t.TermId == _currentTerm).FirstOrDefault();
            }

            else if (items != null && items.Count > 0)
            {
                // Any TermId other than 1 gets the second-term name, so ids 1 and 3 get the first
                // and second names. IsSelected is true only for the option whose id equals the
                // current term.
                var items1 = items
                .Select(x => new TermOption { TermId = x.TermId, TermName = x.TermId == 1 ? "ترم اول" : "ترم تاني", IsSelected = _currentTerm == x.TermId ? true : false })
                .ToList();
                this.TermsOptionList.Clear();
                TermsOptionList.AddRange(items1, NotifyCollectionChangedAction.Add);
                
            }
            // Runs after both branches; after the empty-list branch it repeats the lookup above
            // with the same result.
            TermSelected = this.TermsOptionList.Where(t => t.TermId == _currentTerm).FirstOrDefault();


        }
        /// <summary>
        /// Options are compared to item with ==, so only the matching option gets flagged. An item
        /// that is not in the list still becomes TermSelected, but every flag in the list ends up
        /// false.
        /// </summary>
        public void SelectChoiceItem(TermOption item)
        {
            TermSelected = item;
            foreach (var listItem1 in this.TermsOptionList)
            {
                if (listItem1 == item)
                    listItem1.IsSelected = true;
                else
                    listItem1.IsSelected = false;
            }
        }
    }

}
