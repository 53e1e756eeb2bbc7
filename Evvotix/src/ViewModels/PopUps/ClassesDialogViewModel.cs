/*
 * Dialog view model that shows a list of teacher classes and lets the user toggle each one's
 * selection. The list arrives in the "ClassList" opening parameter and is bound through ViewModel.
 * Tapping an item runs OnClassSelectedCommand, which flips that item's IsSelected. CloseCommand
 * ends the dialog by raising RequestClose with whatever Param holds as the result.
 */
using Prism.Commands;
using Prism.Mvvm;
using Prism.Services.Dialogs;
using Evvotix.Controls;
using Evvotix.DTO.Teacher;
using Evvotix.Resources;
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Evvotix.ViewModels.PopUps
{
    public class ClassesDialogViewModel : BindableBase, IDialogAware
    {
        private ICommand _onClassSelectedCommand;
        public ICommand OnClassSelectedCommand
        {
            get => _onClassSelectedCommand;
            set
            {
                if (Equals(_onClassSelectedCommand, value))
                    return;

                _onClassSelectedCommand = value;
                RaisePropertyChanged();
            }
        }
        public DelegateCommand CloseCommand { get; }

        private ObservableCollection<Listteacherclass> viewModel;
        public ObservableCollection<Listteacherclass> ViewModel
        {
            get { return viewModel; }
            set {
                if (Equals(ViewModel, value))
                    return;

                SetProperty(ref viewModel, value);
            }
        }

        private DialogParameters param;
        public DialogParameters Param
        {
            get => param;
            set
            {
                if (Equals(param, value))
                    return;

                param = value;
                RaisePropertyChanged();
            }
        }

        public ClassesDialogViewModel()
        {
            CloseCommand = new DelegateCommand(() => 
            {
                RequestClose.Invoke(Param);
            });
            // A Xamarin.Forms Command<T> receives the tapped Listteacherclass as its parameter and
            // passes it on to OnClassSelected.
            OnClassSelectedCommand = new Command<Listteacherclass>((item) =>
            {
                OnClassSelected(item);
            });
        }


        private void OnClassSelected(Listteacherclass item)
        {
            // This flips the value rather than setting it, so tapping the same class twice
            // deselects it. The change lands on the item object held in the bound collection.
            item.IsSelected = !item.IsSelected;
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

            // Without a "ClassList" key the collection stays as it was, which is null before any
            // list has been supplied.
            if (parameters.ContainsKey("ClassList"))
            {
                ViewModel = new ObservableCollection<Listteacherclass>();
                var classes = parameters.GetValue<ObservableCollection<Listteacherclass>>("ClassList");
                ViewModel = classes;
            }
        }
    }
}
