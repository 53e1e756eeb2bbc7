/*
 * Backs the Prism dialog shown when a quiz finishes. When the dialog opens, it reads the score
 * from the "Score" dialog parameter. Its three commands each close the dialog by raising
 * RequestClose with a single key set to true: "Review", "NewQuiz" or "Close". The caller tells the
 * choices apart by which key is present.
 */
using System;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Services.Dialogs;

namespace Evvotix.ViewModels.PopUps
{
    public class QuishFinishDialogViewModel : BindableBase, IDialogAware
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
                // Every read of this property builds a new command instance. The ?. operator skips
                // the close when no handler is attached to RequestClose.
                return new DelegateCommand(() =>
                {
                    var parameters = new DialogParameters { { "Review", true } };
                    RequestClose?.Invoke(parameters);
                });
            }
        }

        public DelegateCommand NewQuizCommand
        {
            get
            {
                return new DelegateCommand(() =>
                {
                    var parameters = new DialogParameters { { "NewQuiz", true } };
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
        /// <summary>
        /// Closing is always allowed, and OnDialogClosed has nothing to release.
        /// </summary>
        public bool CanCloseDialog()
        {
            return true;
        }

        public void OnDialogClosed()
        {
        }

        public void OnDialogOpened(IDialogParameters parameters)
        {
            Score = parameters.GetValue<string>("Score");
        }
    }
}
