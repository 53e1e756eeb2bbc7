/*
 * Delete-student confirmation dialog that reuses the base yes/no behavior unchanged; its
 * OnDialogOpened override only defers to the base.
 */
using Prism.Commands;
using Prism.Mvvm;
using Prism.Services.Dialogs;
using Evvotix.Resources;
using Xamarin.Forms;

namespace Evvotix.ViewModels.PopUps
{
    public class DeleteStudentFromClassDialogViewModel : BaseConfirmationDialogViewModel
    {
        public override void OnDialogOpened(IDialogParameters parameters)
        {
            base.OnDialogOpened(parameters);
        }
    }
}
