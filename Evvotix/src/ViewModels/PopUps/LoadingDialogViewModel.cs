/*
 * Serves a Prism dialog that shows a fixed loading message. CanCloseDialog returns true, so every
 * close request is accepted, and the open and close hooks do nothing.
 */
using System;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Services.Dialogs;

namespace Evvotix.ViewModels.PopUps
{
    public class LoadingDialogViewModel : BindableBase, IDialogAware
    {
        public string Text
        {
            get => _text;
            set => SetProperty(ref _text, value);
        }
        private string _text;
        public event Action<IDialogParameters> RequestClose;

        public DelegateCommand CloseCommand { get; }

        public LoadingDialogViewModel()
        {
            Text = "Loading ... , Please wait";
            CloseCommand = new DelegateCommand(() =>
            {
                // Raising RequestClose with null parameters is how this dialog asks Prism's dialog
                // service to close it.
                RequestClose?.Invoke(null);
            });
        }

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
