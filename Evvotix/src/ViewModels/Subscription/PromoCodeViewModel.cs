/*
 * Holds the promo code the user types and an error message for it, each raising change
 * notifications for binding.
 */
using Prism.Mvvm;
using System;

namespace Evvotix.ViewModels.Subscription
{
    public class PromoCodeViewModel : BindableBase
    {
      
        private string promoCode;
        public string PromoCode
        {
            get => promoCode;
            set
            {
                if (string.Equals(promoCode, value, StringComparison.Ordinal))
                    return;
                promoCode = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Starts empty rather than null, so a bound label shows no text until an error is set.
        /// </summary>
        private string _ErrorMessage = string.Empty;
        public string ErrorMessage
        {
            get => _ErrorMessage;
            set
            {
                if (string.Equals(_ErrorMessage, value, StringComparison.Ordinal))
                    return;
                SetProperty(ref _ErrorMessage, value);
            }
        }
    }
}
