/*
 * Holds a bindable list of mobile network codes and formats a chosen entry as one string.
 * InitializeList assigns through the MobileOperatorList setter, so bound views receive a change
 * notification.
 */
using Prism.Mvvm;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Evvotix.ViewModels.Data
{
    public class MobileNetworkViewModel : BindableBase
    {
        private ObservableCollection<Subscription.MobileNetworkCode> _mobileOperatorList;

        public MobileNetworkViewModel()
        {
        }

        public ObservableCollection<Subscription.MobileNetworkCode> MobileOperatorList
        {
            get
            {
                return _mobileOperatorList;
            }
            set
            {
                // Assigning the same collection instance again raises no notification.
                if (Equals(_mobileOperatorList, value))
                {
                    return;
                }

                _mobileOperatorList = value;
                OnPropertyChanged(nameof(MobileOperatorList));
            }
        }

        public void InitializeList(List<Evvotix.ViewModels.Subscription.MobileNetworkCode> items)
        {
            // Null or empty input leaves the current list as it is rather than clearing it.
            if (items != null && items.Count > 0)
            {
                MobileOperatorList = new ObservableCollection<Subscription.MobileNetworkCode>(items);
            }
        }

        public string FetchSelectedOperator(Evvotix.ViewModels.Subscription.MobileNetworkCode _operator)
        {
            if (_operator != null)
            {
                // MCC and MNC are joined with no separator, so an MCC of 310 and an MNC of 260
                // give "310260".
                return $"{_operator.MCC}{_operator.MNC}";
            }

            // A null operator yields an empty string instead of null.
            return string.Empty;
        }
    }
}
