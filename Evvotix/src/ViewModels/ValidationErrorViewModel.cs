using Prism.Mvvm;

namespace Evvotix.ViewModels
{
    /// <summary>
    /// The server's reply to a form, shown in the page's message label. The empty form means
    /// "nothing to show"; the other form is built from a reply's ErrorCode and ErrorMessage, and
    /// some pages build it for a successful reply (code 0) too, so IsError marks "a message is
    /// there to show" rather than a failure.
    /// </summary>
    public class ValidationErrorViewModel : BindableBase
    {
        private int errorCode;
        private string errorMessage;
        private bool isError;
        private bool retry;

        public ValidationErrorViewModel()
        {
            errorMessage = string.Empty;
        }

        public ValidationErrorViewModel(int code, string msg, bool retry = false)
        {
            errorCode = code;
            errorMessage = msg;
            isError = true;
            this.retry = retry;
        }

        public int ErrorCode
        {
            get { return errorCode; }
            set { SetProperty(ref errorCode, value); }
        }

        public string ErrorMessage
        {
            get { return errorMessage; }
            set { SetProperty(ref errorMessage, value); }
        }

        public bool IsError
        {
            get { return isError; }
            set { SetProperty(ref isError, value); }
        }

        /// <summary>
        /// Whether the user may send the form again after this reply.
        /// </summary>
        public bool Retry
        {
            get { return retry; }
            set { SetProperty(ref retry, value); }
        }
    }
}
