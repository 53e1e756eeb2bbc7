/*
 * Backs the quiz creation page, where a teacher picks a subject, then a lesson, then target
 * classes, and submits a titled quiz with a date range. Initialize loads subjects into a fresh
 * TeacherQuizViewModel. Picking a subject clears earlier lesson and class choices and loads
 * lessons. Closing the lesson dialog with a lesson reloads classes for CurrentSubject, and closing
 * the classes dialog collects the selected class IDs. The create command validates the form, sends
 * it, records a tracking event and goes back on success.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using Prism.Commands;
using Prism.Common;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Evvotix.DTO;
using Evvotix.DTO.Teacher;
using Evvotix.Models;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Teacher;
using Evvotix.Views.PopUps;
using Xamarin.Forms;

namespace Evvotix.ViewModels.Teacher
{
    public class TeacherQuizCreatePageViewModel : ViewModelBase
    {
        ITrackEventsServices _trackEventsServices;
        ITeacherQuizService _teacherQuizServicee;
        ITeacherServices _teacherServicess;
        ICommand _selectedSubjectChangedCommand;
        ICommand _onSelectLessonCommand;
        ICommand _onSelectClassesCommand;
        ICommand _onCreateQuizCommand;
        TeacherQuizViewModel _viewModel;
        Subject _currentSubject;

        public TeacherQuizCreatePageViewModel(INavigationService navigationService,
                                              IPageDialogService pageDialogService,
                                              IUserDialogs userDialogs,
                                              ITrackEventsServices trackEventsServices,
                                              ISettingsService settingsService,
                                              ITeacherQuizService teacherQuizService,
                                              ITeacherServices teacherServices,
                                              IDialogService dialogService,
                                              ILoadingPageService lodingPageService)
                                             : base(navigationService, pageDialogService, userDialogs, settingsService, dialogService, lodingPageService)
        {
            _trackEventsServices = trackEventsServices;
            // ViewModel is created empty here, so the commands and dialogs have an instance even
            // when FirstApiCall gets no subjects and never replaces it.
            ValidationError = new ValidationErrorViewModel();
            _teacherQuizService = teacherQuizService;
            _teacherServices = teacherServices;
            ViewModel = new TeacherQuizViewModel();

            // Xamarin.Forms commands without can-execute guards. Each forwards to a private
            // handler, and the async void handlers are not awaited by the command.
            SelectedSubjectChangedCommand = new Command<Subject>((item) =>
            {
                SelectedSubjectChanged(item);
            });

            OnSelectLessonCommand = new Command(() =>
            {
                SelectedLessonCommand();
            });

            OnSelectClassesCommand = new Command(() =>
            {
                SelectedClassesCommand();
            });

            OnCreateQuizCommand = new Command(() =>
            {
                CreateQuiz();
            });
        }

        /// <summary>
        /// Runs the request only when ValidateProperties passes; the request goes through RunSafe.
        /// </summary>
        async void CreateQuiz()
        {
            if (ViewModel.ValidateProperties())
            {
                await RunSafe(CreateNewQuiz());
            }
        }
        /// <summary>
        /// Wrapper around the service field, assigned in the constructor; setting it raises a
        /// change notification under its own name.
        /// </summary>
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

        public ITeacherServices _teacherServices
        {
            get => _teacherServicess;
            set
            {
                if (Equals(_teacherServicess, value))
                    return;

                _teacherServicess = value;
                OnPropertyChanged(nameof(_teacherServices));
            }
        }
        /// <summary>
        /// A default CancellationToken can never be cancelled, so nothing here stops the request.
        /// </summary>
        async Task CreateNewQuiz()
        {
            CancellationToken cancellationToken = new CancellationToken();

            // LOId is taken from the LessonList entry whose LessonId equals ViewModel.LessonId, or
            // is the type's default when none matches. SendTo joins the selected class IDs with
            // semicolons, so IDs 12 and 15 become "12;15". Both dates use dd/MM/yyyy under the
            // invariant culture, so day 7 of month 9 is written 07/09 followed by the four-digit
            // year.
            var obj = await _teacherQuizService.TeacherCreateQuiz(QuizTitle: ViewModel.Title,
                                                        QuizDescription: ViewModel.Description,
                                                        LOId: ViewModel.LessonList.Where(l => l.LessonId == ViewModel.LessonId).Select(s => s.LOId).FirstOrDefault(),
                                                        SendTo: string.Join(";", ViewModel.ClassesId),
                                                        StartDate: ViewModel.StartDate.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture),
                                                        EndDate: ViewModel.EndDate.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture),
                                                        RequestType: "app",
                                                        cancellationToken: cancellationToken);
            var error = obj.Error;

            // Only code 0 tracks the event and navigates back. Any other code leaves the page
            // open, and this method shows no message.
            if (obj.Error.ErrorCode == 0)
            {
                TrackTeacherCreatQuiz();
                await NavigationService.GoBackAsync();
            }
        }
        /// <summary>
        /// Dereferences ViewModel.SelectedSubject and ViewModel.SelectedLesson, so both must be
        /// non-null when creation succeeds.
        /// </summary>
        void TrackTeacherCreatQuiz()
        {
            _trackEventsServices.TrackTeacherCreatQuiz(SettingsService.UserIdSetting, ViewModel.SubjectId, ViewModel.SelectedSubject.SubjectName, ViewModel.LessonId.ToString(), ViewModel.SelectedLesson.itemName);
        }

        public ICommand SelectedSubjectChangedCommand
        {
            get { return _selectedSubjectChangedCommand; }
            set
            {
                if (Equals(_selectedSubjectChangedCommand, value))
                    return;

                _selectedSubjectChangedCommand = value;
                OnPropertyChanged(nameof(SelectedSubjectChangedCommand));
            }
        }

        public ICommand OnSelectLessonCommand
        {
            get { return _onSelectLessonCommand; }
            set
            {
                if (Equals(_onSelectLessonCommand, value))
                    return;

                _onSelectLessonCommand = value;
                OnPropertyChanged(nameof(OnSelectLessonCommand));
            }
        }

        public ICommand OnSelectClassesCommand
        {
            get { return _onSelectClassesCommand; }
            set
            {
                if (Equals(_onSelectClassesCommand, value))
                    return;

                _onSelectClassesCommand = value;
                OnPropertyChanged(nameof(OnSelectClassesCommand));
            }
        }

        public ICommand OnCreateQuizCommand
        {
            get { return _onCreateQuizCommand; }
            set
            {
                if (Equals(_onCreateQuizCommand, value))
                    return;

                _onCreateQuizCommand = value;
                OnPropertyChanged(nameof(OnCreateQuizCommand));
            }
        }

        public TeacherQuizViewModel ViewModel
        {
            get { return _viewModel; }
            set
            {
                if (Equals(_viewModel, value))
                    return;

                _viewModel = value;
                RaisePropertyChanged(nameof(ViewModel));
            }
        }

        public Subject CurrentSubject
        {
            get { return _currentSubject; }
            set
            {
                if (Equals(_currentSubject, value))
                    return;

                _currentSubject = value;
                OnPropertyChanged(nameof(CurrentSubject));
            }
        }

        /// <summary>
        /// Hands the current ClassList to the classes dialog. CloseDialogClassesCallback later
        /// reads the IsSelected flags from that same list.
        /// </summary>
        void SelectedClassesCommand()
        {
            var parameters = new DialogParameters();

            parameters.Add("ClassList", ViewModel.ClassList);

            _dialogService.ShowDialog("ClassesDialog", parameters, CloseDialogClassesCallback);
        }

        /// <summary>
        /// Passes the loaded lessons and CurrentSubject to the lesson dialog; the chosen lesson
        /// comes back through CloseDialogLessonCallback.
        /// </summary>
        void SelectedLessonCommand()
        {
            if (ViewModel is null)
                return;
            var parameters = new DialogParameters();

            parameters.Add("LessonList", ViewModel.LessonList);
            parameters.Add("CurrentSubject", CurrentSubject);

            _dialogService.ShowDialog("QuizLessonDialog", parameters, CloseDialogLessonCallback);
        }

        /// <summary>
        /// A null subject is ignored. Otherwise every downstream choice is cleared before the new
        /// subject's lessons load: class IDs, lessons, classes and the selected lesson, with the
        /// lesson id set to 0. This way nothing picked under the previous subject remains.
        /// </summary>
        async void SelectedSubjectChanged(Subject item)
        {
            if (item is not null)
            {
                CurrentSubject = item;
                ViewModel.ClassesId = null;
                ViewModel.LessonList = new ObservableCollection<QuizLesson>();
                ViewModel.ClassList = new ObservableCollection<Listteacherclass>();
                ViewModel.SelectedLesson = new QuizLesson();
                ViewModel.LessonId = 0;
                await RunSafe(CallLessonsApiCall(item));
            }
        }

        /// <summary>
        /// Returns early when the dialog gave no parameters or no classes are loaded. Otherwise
        /// ClassesId is rebuilt from the items whose IsSelected is true; the returned parameter
        /// values are not read. Example: classes 3, 5 and 8 with 3 and 8 selected give [3, 8].
        /// </summary>
        void CloseDialogClassesCallback(IDialogResult dialogResult)
        {
            if (dialogResult.Parameters is null)
                return;

            if (ViewModel.ClassList.Count == 0)
                return;

            ViewModel.ClassesId = ViewModel.ClassList.Where(c => c.IsSelected).Select(s => s.ClassId).ToList();
        }

        /// <summary>
        /// Only a result carrying SelectedLesson changes anything. The class list is emptied before
        /// the reload, so selections made on earlier class items are dropped.
        /// </summary>
        async void CloseDialogLessonCallback(IDialogResult dialogResult)
        {
            if (dialogResult.Parameters is null)
                return;

            if (dialogResult.Parameters.ContainsKey("SelectedLesson"))
            {
                ViewModel.SelectedLesson = dialogResult.Parameters.GetValue<QuizLesson>("SelectedLesson");
                ViewModel.ClassList = new ObservableCollection<Listteacherclass>();
                await RunSafe(CallClassesApiCall());
            }
        }

        public override async void Initialize(INavigationParameters parameters)
        {
            await RunSafe(FirstApiCall());
        }

        /// <summary>
        /// ViewModel is replaced only when subjects come back non-empty; a null or empty list keeps
        /// the instance from the constructor.
        /// </summary>
        async Task FirstApiCall()
        {
            SubjectListDTO objAPI = await _teacherQuizService.GetTeacherSubjectList();
            if (objAPI.Subjects is not null && objAPI.Subjects.Count > 0)
            {
                ViewModel = new TeacherQuizViewModel(objAPI.Subjects);
            }
        }
        /// <summary>
        /// Code 0 clears the empty-subject message and replaces LessonList. Any non-zero code
        /// resets the selected lesson and LessonId and leaves LessonList as the caller set it. Code
        /// 10032 also sets the fixed QuizSubjectEmptyMessage text, which only a later code-0 result
        /// clears.
        /// </summary>
        async Task CallLessonsApiCall(Subject subject)
        {
            if (subject is null)
                return;
            QuizLessonDTO objAPI = await _teacherQuizService.GetTeacherQuizLesson(subject.SubjectId);
            if (objAPI.Error.ErrorCode == 0)
            {
                ViewModel.QuizSubjectEmptyMessage = string.Empty;
                ViewModel.LessonList = new ObservableCollection<QuizLesson>(objAPI.ListLesson);
            }
            if (objAPI.Error.ErrorCode != 0)
            {
                ViewModel.SelectedLesson = new QuizLesson();
                ViewModel.LessonId = 0;
            }
            if (objAPI.Error.ErrorCode == 10032)
            {
                ViewModel.QuizSubjectEmptyMessage = "لا يوجد امتحانات لهذه المادة";
            }
        }

        /// <summary>
        /// Classes are requested by CurrentSubject's id, not by the chosen lesson. Only a code-0
        /// result with at least one class replaces ClassList; otherwise the empty list set by the
        /// lesson callback stays.
        /// </summary>
        private async Task CallClassesApiCall()
        {
            TeacherClassDTO objAPI = await _teacherServices.GetTeacherSubjectClassesList(SubjectId: CurrentSubject.SubjectId);
            if (objAPI.Error.ErrorCode == 0)
            {
                if (objAPI.ListTeacherClass.Count == 0)
                    return;
                ViewModel.ClassList = new ObservableCollection<Listteacherclass>(objAPI.ListTeacherClass);
            }
        }

        /// <summary>
        /// Always returns false; it is declared virtual here, not as an override.
        /// </summary>
        public virtual bool OnBackButtonPressed()
        {
            return false;
        }
    }
}
