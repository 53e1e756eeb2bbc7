/*
 * Shapes the payment-confirmation exchange: a request carrying a signature, a PIN code and the
 * transaction it confirms, a PIN-resend request, and success and failure responses built on
 * BaseTPayResponse. The request and success response notify bindings of each changed value. Every
 * setter first compares with the stored value and returns early when they are equal, so assigning
 * the same text or number twice raises one change event, not two.
 */
using Prism.Mvvm;
using System;

namespace Evvotix.DTO
{
    public class ConfirmPaymentRequest : BindableBase
    {
        private string _signature;

        public string signature
        {
            get => _signature;
            set
            {
                // Ordinal comparison treats two nulls as equal but null and an empty string as
                // different, so changing a null signature to "" still raises a change.
                if (string.Equals(_signature, value, StringComparison.Ordinal))
                {
                    return;
                }

                _signature = value;
                OnPropertyChanged(nameof(signature));
            }
        }

        private string _pinCode;

        public string pinCode
        {
            get => _pinCode;
            set
            {
                if (string.Equals(_pinCode, value, StringComparison.Ordinal))
                {
                    return;
                }

                // SetProperty stores the value and raises the change event for pinCode only when
                // the stored value actually differs.
                SetProperty(ref _pinCode, value, nameof(pinCode));
            }
        }

        private string _transactionId;

        public string transactionId
        {
            get => _transactionId;
            set
            {
                if (string.Equals(_transactionId, value, StringComparison.Ordinal))
                {
                    return;
                }

                _transactionId = value;
                OnPropertyChanged(nameof(transactionId));
            }
        }
    }

    public class ResendVerificationPin
    {
        public string signature { get; set; }
        public string transactionId { get; set; }
        /// <summary>
        /// Holds 2 unless the caller assigns another language.
        /// </summary>
        public int language { get; set; } = 2;
    }

    public class ConfirmPaymentSuccessResponse : BaseTPayResponse
    {
        private int _amountCharged;

        public int amountCharged
        {
            get => _amountCharged;
            set
            {
                if (_amountCharged == value)
                {
                    return;
                }

                _amountCharged = value;
                OnPropertyChanged(nameof(amountCharged));
            }
        }

        private string _currencyCode;

        public string currencyCode
        {
            get => _currencyCode;
            set
            {
                if (string.Equals(_currencyCode, value, StringComparison.Ordinal))
                {
                    return;
                }

                _currencyCode = value;
                OnPropertyChanged(nameof(currencyCode));
            }
        }
    }

    public class ConfirmPaymentFailResponse : BaseTPayResponse
    {
    }
}
