/*
 * Holds the payment options offered for a subscription and tracks which single option is selected.
 * PaymentOptionViewModel fills its list through InitializeList, which also marks the first item as
 * selected. SelectChoiceItem then moves the selection from one option to another. PaymentOption
 * carries one product's id, name, statement, offer id and price together with its IsSelected flag.
 */
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using Xamarin.CommunityToolkit.ObjectModel;

namespace Evvotix.ViewModels.Subscription
{
    public class PaymentOptionViewModel : BindableBase
    {
        public PaymentOptionViewModel()
        {
            PaymentOptionList = new ObservableRangeCollection<PaymentOption>();
        }
        private ObservableRangeCollection<PaymentOption> paymentOptionList;
        public ObservableRangeCollection<PaymentOption> PaymentOptionList
        {
            get => paymentOptionList;
            set
            {
                if (Equals(PaymentOptionList, value))
                    return;
                paymentOptionList = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Appends to the existing list with AddRange rather than replacing it, so calling this
        /// twice keeps the first batch as well. It then sets IsSelected on the first item only and
        /// leaves the other flags as they came in; an empty list selects nothing.
        /// </summary>
        public void InitializeList(List<PaymentOption> items)
        {
            if (items != null && items.Count > 0)
            {
                PaymentOptionList.AddRange(items);
            }
            if (PaymentOptionList.Count > 0)
                PaymentOptionList[0].IsSelected = true;
        }
        public void InitializeList(PaymentOption item)
        {
          
        }

        /// <summary>
        /// Matches by reference, not by field values. For items A, B and C, passing B leaves only B
        /// selected; passing an item that is not in the list clears every flag.
        /// </summary>
        public void SelectChoiceItem(PaymentOption item)
        {
            foreach (var PO in PaymentOptionList)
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

    public class PaymentOption : BindableBase
    {
        private string productID;
        public string ProductID
        {
            get => productID;
            set
            {
                if (string.Equals(productID, value, StringComparison.Ordinal))
                    return;
                productID = value;
                OnPropertyChanged();
            }
        }
        private string productName;
        public string ProductName
        {
            get => productName;
            set
            {
                if (string.Equals(productName, value, StringComparison.Ordinal))
                    return;
                productName = value;
                OnPropertyChanged();
            }
        }
        private string productStatement;
        public string ProductStatement
        {
            get => productStatement;
            set
            {
                if (string.Equals(productStatement, value, StringComparison.Ordinal))
                    return;
                productStatement = value;
                OnPropertyChanged();
            }
        }
        private int offerId;
        public int OfferId
        {
            get => offerId;
            set
            {
                if (offerId == value)
                    return;
                offerId = value;
                OnPropertyChanged();
            }
        }
        private double productPrice;
        public double ProductPrice
        {
            get => productPrice;
            set
            {
                if (productPrice == value)
                    return;
                productPrice = value;
                OnPropertyChanged();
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
}
