using Prism.Mvvm;

namespace Evvotix.DTO
{
    /// <summary>
    /// The part every TPay reply shares: the operation's status code and the text TPay sends with
    /// it. See TPayErrorCodesEnum and PaymentOperationStatusEnum for the codes.
    /// </summary>
    public class BaseTPayResponse : BindableBase
    {
        private int _operationStatusCode;

        public int operationStatusCode
        {
            get => _operationStatusCode;
            set
            {
                if (_operationStatusCode == value)
                {
                    return;
                }

                _operationStatusCode = value;
                OnPropertyChanged(nameof(operationStatusCode));
            }
        }

        private string _errorMessage;

        public string errorMessage
        {
            get => _errorMessage;
            set
            {
                if (string.Equals(_errorMessage, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                _errorMessage = value;
                OnPropertyChanged(nameof(errorMessage));
                OnPropertyChanged(nameof(ErrorMessage));
            }
        }

        /// <summary>
        /// The same text as errorMessage, so a reply may spell the field either way and callers
        /// may read either name.
        /// </summary>
        public string ErrorMessage
        {
            get => errorMessage;
            set => errorMessage = value;
        }
    }
}
