/*
 * Provides view models for choosing a payment type. PaymentTypeEnumViewModel ties a picker's index
 * to the name of the value at that position in the enum named by SelectionType. PaymentTypes is
 * one payment choice with an id, a name and an IsSelected flag, built on a validatable base.
 * PaymentTypesViewModel holds a list of these choices, starting with two items, and keeps a single
 * selection across them through SelectChoiceItem.
 */
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Evvotix.ViewModels.Subscription
{
    public class PaymentTypeEnumViewModel : BindableBase
    {
        Type _selectionType;
        int _selectedIndex;
        string _selectedValue;
        public PaymentTypeEnumViewModel()
        {
            SelectionType = typeof(PaymentTypes);

            // Stays at -1 until the user actually selects a value
            _selectedIndex = -1;
        }
        public Type SelectionType
        {
            get
            {
                return _selectionType;
            }
            set
            {
                if (_selectionType == value)
                    return;
                _selectionType = value;
                RaisePropertyChanged(nameof(SelectionType));
            }
        }
        /// <summary>
        /// Stores the new index first, then looks up the value at that position among the enum
        /// values of SelectionType and writes its name into SelectedValue before announcing the
        /// index. The index must lie between 0 and the value count minus one.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return _selectedIndex;
            }
            set
            {
                if (_selectedIndex == value)
                    return;
                _selectedIndex = value;

                // Get the selected value so you can do things with it in the viewmodel
                SelectedValue = Enum.GetValues(SelectionType).GetValue(SelectedIndex).ToString();
                RaisePropertyChanged(nameof(SelectedIndex));
            }
        }
        /// <summary>
        /// Written by the SelectedIndex setter and raises its own change notification, so a view
        /// can bind to the name directly.
        /// </summary>
        public string SelectedValue
        {
            get
            {
                return _selectedValue;
            }
            set
            {
                if (_selectedValue == value)
                    return;
                _selectedValue = value;
                RaisePropertyChanged(nameof(SelectedValue));
            }
        }
    }
    /// <summary>
    /// Validation behaviour comes from the base class; PaymentTypeId carries the only Required
    /// attribute here.
    /// </summary>
    public class PaymentTypes : Validator.ValidatableBase
    {
        private int paymentTypeId;
        [Required]
        public int PaymentTypeId
        {
            get => paymentTypeId;
            set
            {
                if (paymentTypeId == value)
                    return;
                paymentTypeId = value;
                RaisePropertyChanged();
            }
        }
        private string paymentName;
        public string PaymentName
        {
            get => paymentName;
            set
            {
                if (string.Equals(paymentName, value, StringComparison.Ordinal))
                    return;
                paymentName = value;
                RaisePropertyChanged();
            }
        }
       
        private bool _IsSelected;
        public bool IsSelected
        {
            get { return _IsSelected; }
            set
            {
                //if the provided value is the current value then just
                //abort
                if (_IsSelected == value)
                    return;

                //otherwise let the item bindable know we've changed teh value
                //and update the store value
                _IsSelected = value;
                RaisePropertyChanged("IsSelected");

            }
        }

    }

    public class PaymentTypesViewModel : BindableBase
    {
        
        /// <summary>
        /// Starts with two choices, ids 1 and 2, with the first already selected, so the view has a
        /// selection before any list is supplied.
        /// </summary>
        public PaymentTypesViewModel()
        {
            PaymentList = new System.Collections.ObjectModel.ObservableCollection<PaymentTypes>()
            {
                new PaymentTypes{ PaymentName="خصم من الرصيد", PaymentTypeId=1, IsSelected =true},
                new PaymentTypes{ PaymentName="المحفظة الالكترونية", PaymentTypeId=2}
            };
        }

        private System.Collections.ObjectModel.ObservableCollection<PaymentTypes> paymentList;
        public System.Collections.ObjectModel.ObservableCollection<PaymentTypes> PaymentList
        {
            get => paymentList;
            set
            {
                // This resolves to the static object.Equals, which compares the two collections by
                // reference or as both null, not item by item.
                if (System.Collections.ObjectModel.ObservableCollection<PaymentTypes>.Equals(PaymentList, value))
                    return;
                paymentList = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// A null list keeps the current items. An empty list leaves nothing, and nothing is
        /// selected.
        /// </summary>
        public void InitializeList(List<PaymentTypes> items)
        {
            // A non-null list is copied into a new collection. The first item is then marked
            // selected without clearing any flags the other items already have.
            if (items != null)
            {
                PaymentList = new System.Collections.ObjectModel.ObservableCollection<PaymentTypes>(items);
            }
            if (PaymentList.Count > 0)
                PaymentList[0].IsSelected = true;
        }
        /// <summary>
        /// Matches by reference: passing the second of two items selects it and clears the first.
        /// Passing an item that is not in PaymentList clears every flag.
        /// </summary>
        public void SelectChoiceItem(PaymentTypes item)
        {
            foreach (var PO in PaymentList)
            {
                if (PO == item)
                {

                    PO.IsSelected = true;
                }
                else
                {
                    PO.IsSelected = false;
                }
            }
        }
    }
}
