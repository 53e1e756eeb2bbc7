/*
 * Holds the address of the rules and conditions page, read from ConfigurationConstant once at
 * construction, for a popup view to bind to.
 */
using System;
using Prism.Mvvm;
using Evvotix.Constant;

namespace Evvotix.ViewModels.PopUps
{
    public class PolicyPopupViewModel : BindableBase
    {
        private string _url;

        public string Url
        {
            get => _url;
            set
            {
                if (string.Equals(_url, value, StringComparison.Ordinal)) return;
                SetProperty(ref _url, value);
            }
        }

        public PolicyPopupViewModel()
        {
            Url = ConfigurationConstant.RulesAndCondiationsUrl;
        }
    }
}
