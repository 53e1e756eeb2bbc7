/*
 * Holds a list of mobile operators, each with MCC, MNC, brand and an Active flag, for binding in
 * the subscription screens. MobileNetworkViewModel keeps the full list and derives the active
 * subset and the selected item from it. InitializeList replaces the full list, and that raises
 * change notifications for both the full list and the active list.
 */
using Newtonsoft.Json;
using Prism.Mvvm;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Collections.ObjectModel;
using System;

namespace Evvotix.ViewModels.Subscription
{
    public class MobileNetworkCode : BindableBase
    {
        private string mcc;
        public string MCC
        {
            get => mcc;
            set
            {
                if (string.Equals(mcc, value, StringComparison.Ordinal))
                    return;
                mcc = value;
                RaisePropertyChanged();
            }
        }
        private string mnc;
        public string MNC
        {
            get => mnc;
            set
            {
                if (string.Equals(mnc, value, StringComparison.Ordinal))
                    return;
                mnc = value;
                RaisePropertyChanged();
            }
        }
        private string brand;
        public string Brand
        {
            get => brand;
            set
            {
                if (string.Equals(brand, value, StringComparison.Ordinal))
                    return;
                brand = value;
                RaisePropertyChanged();
            }
        }
        private bool active;
        public bool Active
        {
            get => active;
            set
            {
                if (active == value)
                    return;
                active = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Concatenates the two codes with no separator, e.g. MCC "602" and MNC "01" give "60201".
        /// </summary>
        public override string ToString()
        {
            return $"{MCC}{MNC}";
        }
    }

    public class MobileNetworkViewModel : BindableBase
    {

        public MobileNetworkViewModel()
        {
            MobileOperatorList = new ObservableCollection<MobileNetworkCode>();
        }

        private ObservableCollection<MobileNetworkCode> mobileOperatorList;
        /// <summary>
        /// The setter also raises ActiveMobileOperatorList, because that list is derived from this
        /// one.
        /// </summary>
        public ObservableCollection<MobileNetworkCode> MobileOperatorList
        {
            get => mobileOperatorList;
            set
            {
                if (Equals(MobileOperatorList, value))
                    return;
                mobileOperatorList = value;
                RaisePropertyChanged(nameof(MobileOperatorList));
                RaisePropertyChanged(nameof(ActiveMobileOperatorList));
            }
        }

        private ObservableCollection<MobileNetworkCode> activeMobileOperatorList;
        /// <summary>
        /// Each read builds a new collection from the Active items of MobileOperatorList, so the
        /// setter's stored value is replaced on the next read. Flipping Active on an item raises
        /// only that item's own change, not this list's.
        /// </summary>
        public ObservableCollection<MobileNetworkCode> ActiveMobileOperatorList
        {
            get
            {
                var g = MobileOperatorList.Where(o=>o.Active).ToList();
                return activeMobileOperatorList = new ObservableCollection<MobileNetworkCode>(g);
            }
            set
            {
                if (Equals(ActiveMobileOperatorList, value))
                    return;
                activeMobileOperatorList = value;
                RaisePropertyChanged();
            }
        }

        private MobileNetworkCode _selectedItem;
        public MobileNetworkCode SelectedOperatorItem
        {
            get => _selectedItem;
            set
            {
                if (Equals(_selectedItem, value))
                    return;

                _selectedItem = value;
                RaisePropertyChanged(nameof(SelectedOperatorItem));
            }
        }




        /// <summary>
        /// Sets Active on every item. No change is raised for ActiveMobileOperatorList, so views
        /// bound to it refresh only when it is read again.
        /// </summary>
        public void ActivateAllOperator()
        {
            foreach (MobileNetworkCode _operator in MobileOperatorList)
            {
                _operator.Active = true;
            }
        }

        /// <summary>
        /// Gives the same text as MobileNetworkCode.ToString for a non-null item, and an empty
        /// string for null.
        /// </summary>
        public string FetchSelectedOperator(MobileNetworkCode _operator)
        {
            if (_operator != null)
            {
                return $"{_operator.MCC}{_operator.MNC}";
            }
            return string.Empty;
        }

        /// <summary>
        /// A null or empty list leaves the current operators in place. Otherwise the items are
        /// copied into a new collection.
        /// </summary>
        public void InitializeList(List<MobileNetworkCode> items)
        {
            if (items != null && items.Count > 0)
            {
                MobileOperatorList = new ObservableCollection<MobileNetworkCode>(items);
            }
        }

    }
}
