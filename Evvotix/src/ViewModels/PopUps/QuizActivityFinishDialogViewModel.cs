/*
 * Backs the Prism dialog shown at the end of a quiz activity, which offers to review the answers
 * or to close. Each command closes the dialog through RequestClose with a single key set to true,
 * "Review" or "Close". OnDialogOpened reads no parameters, so Score changes only through its
 * setter. That setter raises PropertyChanged only for a string that differs by ordinal comparison.
 */
using System;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Services.Dialogs;

namespace Evvotix.ViewModels.PopUps
{
    public class QuizActivityFinishDialogViewModel : BindableBase, IDialogAware
    {
        private string _score;
        public string Score
        {
            get => _score;
            set
            {
                if (string.Equals(_score, value, StringComparison.Ordinal)) return;
                SetProperty(ref _score, value);
            }
        }

        public DelegateCommand ReviewCommand
        {
            get
            {
                // Built anew on every read of the property; ?. skips the close when no handler is
                // attached to RequestClose.
                return new DelegateCommand(() =>
                {
                    var parameters = new DialogParameters { { "Review", true } };
                    RequestClose?.Invoke(parameters);
                });
            }
        }

        public DelegateCommand CloseCommand
        {
            get
            {
                return new DelegateCommand(() =>
                {
                    var parameters = new DialogParameters { { "Close", true } };
                    RequestClose?.Invoke(parameters);
                });
            }
        }

        public event Action<IDialogParameters> RequestClose;

        public bool CanCloseDialog()
        {
            return true;
        }

        public void OnDialogClosed()
        {
        }

        public void OnDialogOpened(IDialogParameters parameters)
        {
        }
    }
}
