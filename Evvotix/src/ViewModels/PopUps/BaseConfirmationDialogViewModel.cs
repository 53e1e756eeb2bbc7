/*
 * Base for yes/no dialogs. The view binds ConfirmCommand and CloseCommand, and each one closes the
 * dialog through RequestClose with a "Confirm" parameter set to true or false. The code that
 * opened the dialog reads that value as the answer. OnDialogOpened fills WarningMessage from the
 * opening parameters, and subclasses may override it or either command.
 */
using Prism.Commands;
using Prism.Mvvm;
using Prism.Services.Dialogs;
using System;

namespace Evvotix.ViewModels.PopUps
{
    public class BaseConfirmationDialogViewModel : BindableBase, IDialogAware
    {
        /// <summary>
        /// This is an expression-bodied property, so each read builds and returns a new command
        /// instance rather than a cached one.
        /// </summary>
        public virtual DelegateCommand ConfirmCommand => new DelegateCommand(()=> {

            DialogParameters param = new DialogParameters()
            {
                {"Confirm",true }
            };
            RequestClose?.Invoke(param);
        });
        public virtual DelegateCommand CloseCommand => new DelegateCommand(() =>
        {

            DialogParameters param = new DialogParameters()
            {
                {"Confirm",false }
            };
            RequestClose?.Invoke(param);
        });


        private string _warningMessage;

        public string WarningMessage
        {
            get => _warningMessage;
            set
            {
                // The ordinal comparison lets an identical string return early without raising a
                // change notification.
                if (string.Equals(_warningMessage, value, StringComparison.Ordinal))
                {
                    return;
                }
                SetProperty(ref _warningMessage, value);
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

        public virtual void OnDialogOpened(IDialogParameters parameters)
        {
            WarningMessage = parameters.GetValue<string>("");
        }
    }
}
