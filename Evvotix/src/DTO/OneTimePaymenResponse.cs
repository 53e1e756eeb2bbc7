/*
 * Holds the reply to a one-time payment request: a transaction identifier, a subscriber number and
 * a verification method, on top of whatever BaseTPayResponse carries. Each setter stores a new
 * value and raises a change event through the inherited method. It skips both steps when the
 * incoming string matches the stored one ordinally.
 */
using Prism.Mvvm;
using Evvotix.DTO;
using System;

namespace Evvotix.DTO
{
    public class OneTimePaymenResponse : BaseTPayResponse
    {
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

        private string _msisdn;

        public string msisdn
        {
            get => _msisdn;
            set
            {
                if (string.Equals(_msisdn, value, StringComparison.Ordinal))
                {
                    return;
                }

                _msisdn = value;
                OnPropertyChanged(nameof(msisdn));
            }
        }

        /// <summary>
        /// Ordinal comparison means a value that differs only in letter case counts as a change and
        /// notifies.
        /// </summary>
        private string _verificationMethod;

        public string verificationMethod
        {
            get => _verificationMethod;
            set
            {
                if (string.Equals(_verificationMethod, value, StringComparison.Ordinal))
                {
                    return;
                }

                _verificationMethod = value;
                OnPropertyChanged(nameof(verificationMethod));
            }
        }
    }
}
