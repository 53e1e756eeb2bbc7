/*
 * Drives a Prism dialog that shows lessons and returns the one the user picks. The opener passes
 * "LessonList" and optionally "CurrentSubject" into OnDialogOpened. Tapping a lesson runs
 * OnLessonSelectedCommand, which stores the lesson under "SelectedLesson" in Param and raises
 * RequestClose with it. CloseCommand closes with whatever Param holds at that moment.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Services.Dialogs;
using Evvotix.Models;
using Xamarin.Forms;

namespace Evvotix.ViewModels
{
    public class QuizLessonDialogViewModel : BindableBase, IDialogAware
    {
        private ICommand _onLessonSelectedCommand;
        private ObservableCollection<QuizLesson> _viewModel;
        private Subject _CurrentSubject;
        private DialogParameters _param;

        public ICommand OnLessonSelectedCommand
        {
            get => _onLessonSelectedCommand;
            set
            {
                if (Equals(_onLessonSelectedCommand, value))
                    return;
                _onLessonSelectedCommand = value;
                OnPropertyChanged(nameof(OnLessonSelectedCommand));
            }
        }

        public DelegateCommand CloseCommand { get; }


        public ObservableCollection<QuizLesson> ViewModel
        {
            get => _viewModel;
            set
            {
                if (Equals(ViewModel, value))
                    return;
                SetProperty(ref _viewModel, value);
            }
        }

        public Subject CurrentSubject
        {
            get => _CurrentSubject;
            set
            {
                if (Equals(_CurrentSubject, value))
                    return;
                SetProperty(ref _CurrentSubject, value);
            }
        }

        public DialogParameters Param
        {
            get => _param;
            set
            {
                if (Equals(_param, value))
                    return;
                _param = value;
                OnPropertyChanged(nameof(Param));
            }
        }


        public QuizLessonDialogViewModel(
            IEventAggregator eventAggregator)
        {
            ViewModel = new ObservableCollection<QuizLesson>();
            // Param is read when the command runs, so closing before any selection passes null,
            // while closing after a selection passes that selection's parameters again.
            CloseCommand = new DelegateCommand(() => RequestClose(Param));
            // A Xamarin.Forms Command<QuizLesson>, so the bound item arrives typed as the command
            // parameter.
            OnLessonSelectedCommand = new Command<QuizLesson>((item) => OnLessonSelected(item));
        }


        private void OnLessonSelected(QuizLesson item)
        {
            // Param is replaced rather than added to, so only the latest selection is returned.
            Param = new DialogParameters {{"SelectedLesson", item}};
            RequestClose?.Invoke(Param);
        }

        public event System.Action<IDialogParameters> RequestClose;

        /// <summary>
        /// Always true, so the dialog can close at any time, including without a selection.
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
            // A missing key leaves the current value untouched. When LessonList is present, the
            // passed collection itself becomes ViewModel and replaces the temporary empty one.
            if (parameters.ContainsKey("LessonList"))
            {
                ViewModel = new ObservableCollection<QuizLesson>();
                var list = parameters.GetValue<ObservableCollection<QuizLesson>>("LessonList");
                ViewModel = list;
            }

            if (parameters.ContainsKey("CurrentSubject"))
            {
                CurrentSubject = parameters.GetValue<Subject>("CurrentSubject");
            }
        }
    }
}
