/*
 * Holds one image source string for binding. Through BindableBase it notifies the page only when
 * Source changes to a different value.
 */
using Prism.Mvvm;

namespace Evvotix.ViewModels.Subscription
{
    public class EWalletImages : BindableBase
    {
        private string source;
        public string Source
        {
            get => source;
            set
            {
                if (source == value)
                    return;
                source = value;
                RaisePropertyChanged("Source");

            }
        }
    }
}
