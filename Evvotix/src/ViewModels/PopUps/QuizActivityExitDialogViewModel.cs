/*
 * Backs the Prism dialog that asks whether to leave a running quiz activity. StayCommand and
 * ExistCommand each close it through RequestClose with a single key set to true, "Stay" or
 * "Exist", which the caller inspects to decide what to do.
 */
using System;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Services.Dialogs;

namespace Evvotix.ViewModels.PopUps
{
    public class QuizActivityExitDialogViewModel : BindableBase, IDialogAware
    {

        public DelegateCommand StayCommand
        {
            get
            {
                // A new command is created on every read of the property, and ?. skips the close
                // when no handler is attached.
                return new DelegateCommand(() =>
                {
                    var parameters = new DialogParameters { {"Stay",true} };
                    RequestClose?.Invoke(parameters);
                });
            }
        }

        public DelegateCommand ExistCommand
        {
            get
            {
                return new DelegateCommand(() =>
                {
                    var parameters = new DialogParameters { { "Exist", true } };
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
