/*
 * Lists a teacher's quizzes and routes to the quiz creation and quiz result pages. The list is
 * fetched from the quiz service in OnNavigatedTo rather than in Initialize, so it is reloaded each
 * time the page becomes current. Both commands set CanNavigate to false while their navigation
 * runs and observe it as their can-execute condition, so neither can start while a navigation from
 * this page is in progress.
 */
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Input;
using Acr.UserDialogs;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Evvotix.DTO;
using Evvotix.Models;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Teacher;

namespace Evvotix.ViewModels.Teacher
{
    public class TeacherQuizesPageViewModel : ViewModelBase
    {
        public TeacherQuizesPageViewModel(INavigationService navigationService,
            IPageDialogService pageDialogService,
            IUserDialogs userDialogs, ISettingsService settingsService,
            ITeacherQuizService teacherQuizService,
            IDialogService dialogService,
            ILoadingPageService lodingPageService)
            : base(navigationService, pageDialogService, userDialogs, settingsService, dialogService, lodingPageService)
        {
            _teacherQuizService = teacherQuizService;

            // ObservesCanExecute re-queries CanExecute whenever CanNavigate changes, so the
            // command is disabled between the two assignments.
            SelectNewQuizCommand = new DelegateCommand(async () =>
            {
                CanNavigate = false;
                await NavigationService.NavigateAsync("TeacherQuizCreatePage");
                CanNavigate = true;
            }).ObservesCanExecute(() => CanNavigate);

            SelectQuizCommand = new DelegateCommand<QuizActivity>(async (item) =>
            {
                CanNavigate = false;
                await OnSelectQuiz(item);
                CanNavigate = true;
            }).ObservesCanExecute(() => CanNavigate);
        }


        /// <summary>
        /// Sets IsQuiz to true on the selected item, then sends it under the key QuizActivity to
        /// the result page.
        /// </summary>
        async Task OnSelectQuiz(QuizActivity item)
        {
            item.IsQuiz = true;
            var parameters = new NavigationParameters();
            parameters.Add("QuizActivity", item);
            await NavigationService.NavigateAsync("TeacherQuizResultPage", parameters);
        }


        #region services

        private ITeacherQuizService _teacherQuizServicee;

        public ITeacherQuizService _teacherQuizService
        {
            get => _teacherQuizServicee;
            set
            {
                if (Equals(_teacherQuizServicee, value))
                    return;

                _teacherQuizServicee = value;
                OnPropertyChanged(nameof(_teacherQuizService));
            }
        }
        #endregion
        #region commands

        private DelegateCommand _selectNewQuizCommand;
        private ICommand _selectQuizCommand;

        public DelegateCommand SelectNewQuizCommand
        {
            get { return _selectNewQuizCommand; }
            set
            {
                if (Equals(_selectNewQuizCommand, value))
                    return;

                _selectNewQuizCommand = value;
                OnPropertyChanged(nameof(SelectNewQuizCommand));
            }
        }

        public ICommand SelectQuizCommand
        {
            get { return _selectQuizCommand; }
            set
            {
                if (Equals(_selectQuizCommand, value))
                    return;

                _selectQuizCommand = value;
                OnPropertyChanged(nameof(SelectQuizCommand));
            }
        }
        #endregion

        #region models

        private ObservableCollection<QuizActivity> _quizesModel;

        public ObservableCollection<QuizActivity> QuizesModel
        {
            get { return _quizesModel; }
            set
            {
                if (Equals(_quizesModel, value))
                    return;

                _quizesModel = value;
                RaisePropertyChanged(nameof(QuizesModel));
            }
        }
        #endregion

        #region methods

        /// <summary>
        /// Only code 0 replaces QuizesModel, with a new collection built from ListQuiz. On any
        /// other code, the list already shown stays.
        /// </summary>
        async Task FirstApiCall()
        {
            QuizActivityDTO objAPI = await _teacherQuizService.GetTeacherQuizesList();
            if (objAPI.Error.ErrorCode == 0)
            {

                var result = new ObservableCollection<QuizActivity>(objAPI.ListQuiz);
                QuizesModel = new ObservableCollection<QuizActivity>(objAPI.ListQuiz);
            }
        }

        #endregion

        #region life cycle

        /// <summary>
        /// Left empty because loading happens in OnNavigatedTo, which Prism also calls on the first
        /// visit.
        /// </summary>
        public override void Initialize(INavigationParameters parameters)
        {
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
        }

        /// <summary>
        /// async void, so navigation does not wait for the fetch; RunSafe wraps it. It runs each
        /// time the page becomes current, including after going back from TeacherQuizCreatePage, so
        /// a newly created quiz appears.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            await RunSafe(FirstApiCall());
        }
        #endregion
    }
}
