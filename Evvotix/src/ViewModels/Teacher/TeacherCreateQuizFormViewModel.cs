/*
 * Drives a teacher's quiz-creation form as a chain of dependent selections, each built on the one
 * before. Initialize loads the subjects. Picking a subject loads its lessons, and picking a lesson
 * loads that subject's classes, which the teacher picks from in a dialog. Each choice is copied
 * into the form model ViewModel, and the create command checks that model before sending the quiz
 * to the quiz service. CanNavigate is shared by all commands and is cleared while a handler runs.
 * The result of the create call passes through the restult field to the code that shows the
 * popups.
 */
using Acr.UserDialogs;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Rg.Plugins.Popup.Services;
using Evvotix.DTO;
using Evvotix.DTO.Teacher;
using Evvotix.Models;
using Evvotix.Models.Enums;
using Evvotix.Services.Data.TrackEvents;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Teacher;
using Evvotix.Views.PopUps;
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Evvotix.ViewModels.Teacher
{
    public class TeacherCreateQuizFormViewModel : ViewModelBase
    {
        private ITeacherQuizService teacherQuizService;
        private ITeacherServices teacherServices;
        private readonly ITrackEventsServices _trackEventsServices;
        private DelegateCommand onSelectedSubjectCommand;
        private DelegateCommand onSelectLessonCommand;
        private DelegateCommand onSelectClassesCommand;
        private DelegateCommand onCreateQuizCommand;
        private ObservableCollection<Subject> subjectList;
        private Subject selectedSubject;
        private ObservableCollection<QuizLesson> lessonList;
        private QuizLesson selectedLesson;
        private ObservableCollection<Listteacherclass> classesList;
        /// <summary>
        /// The form model that holds the subject, lesson and class ids, the title, the description
        /// and the dates; IsValid on it gates the create call.
        /// </summary>
        private Data.CreateQuizViewModel viewModel;
        private bool showNoClass;
        public ITeacherQuizService _teacherQuizService
        {
            get => teacherQuizService;
            set
            {
                if (Equals(teacherQuizService, value))
                {
                    return;
                }

                teacherQuizService = value;
                RaisePropertyChanged(nameof(_teacherQuizService));
            }
        }
        public ITeacherServices _teacherServices
        {
            get => teacherServices;
            set
            {
                if (Equals(teacherServices, value))
                {
                    return;
                }

                teacherServices = value;
                RaisePropertyChanged(nameof(_teacherServices));
            }
        }
        public DelegateCommand OnSelectedSubjectCommand { get => onSelectedSubjectCommand; set { if (Equals(onSelectedSubjectCommand, value)) { return; } onSelectedSubjectCommand = value; RaisePropertyChanged(nameof(OnSelectedSubjectCommand)); } }
        public DelegateCommand OnSelectLessonCommand { get => onSelectLessonCommand; set { if (Equals(onSelectLessonCommand, value)) { return; } onSelectLessonCommand = value; RaisePropertyChanged(nameof(OnSelectLessonCommand)); } }
        public DelegateCommand OnSelectClassesCommand { get => onSelectClassesCommand; set { if (Equals(onSelectClassesCommand, value)) { return; } onSelectClassesCommand = value; RaisePropertyChanged(nameof(OnSelectClassesCommand)); } }
        public DelegateCommand OnCreateQuizCommand { get => onCreateQuizCommand; set { if (Equals(onCreateQuizCommand, value)) { return; } onCreateQuizCommand = value; RaisePropertyChanged(nameof(OnCreateQuizCommand)); } }
        /// <summary>
        /// Unlike most setters here, this one stores the value through SetProperty, which also
        /// raises the change notice.
        /// </summary>
        public ObservableCollection<Subject> SubjectList { get => subjectList; set { if (Equals(SubjectList, value)) { return; } SetProperty(ref subjectList, value); } }
        public Subject SelectedSubject { get => selectedSubject; set { if (Equals(selectedSubject, value)) { return; } selectedSubject = value; RaisePropertyChanged(nameof(SelectedSubject)); } }
        public ObservableCollection<QuizLesson> LessonList { get => lessonList; set { if (Equals(LessonList, value)) { return; } lessonList = value; RaisePropertyChanged(nameof(LessonList)); } }
        public QuizLesson SelectedLesson { get => selectedLesson; set { if (Equals(selectedLesson, value)) { return; } selectedLesson = value; RaisePropertyChanged(nameof(SelectedLesson)); } }
        public ObservableCollection<Listteacherclass> ClassesList { get => classesList; set { if (Equals(ClassesList, value)) { return; } SetProperty(ref classesList, value); RaisePropertyChanged(nameof(ClassesList)); } }
        public Data.CreateQuizViewModel ViewModel { get => viewModel; set { if (Equals(viewModel, value)) { return; } viewModel = value; RaisePropertyChanged(nameof(ViewModel)); } }
        public bool ShowNoClass { get => showNoClass; set { if (showNoClass == value) { return; } showNoClass = value; RaisePropertyChanged(nameof(ShowNoClass)); } }

        public TeacherCreateQuizFormViewModel(
            INavigationService navigationService,
            IPageDialogService pageDialogService,
            IUserDialogs userDialogs,
            ISettingsService settingsService,
            ITeacherQuizService teacherQuizService,
            ITeacherServices teacherServices,
            IDialogService dialogService,
            ILoadingPageService lodingPageService
            , ITrackEventsServices trackEventsServices)
            : base(navigationService, pageDialogService, userDialogs, settingsService, dialogService, lodingPageService)
        {
            _trackEventsServices = trackEventsServices;
            ValidationError = new ValidationErrorViewModel();
            _teacherQuizService = teacherQuizService;
            _teacherServices = teacherServices;
            ViewModel = new Data.CreateQuizViewModel();
            // Every command observes CanNavigate, so the UI disables all of them while any handler
            // has CanNavigate set to false.
            OnSelectedSubjectCommand = new DelegateCommand(async () => await SelectedSubjectHandler()).ObservesCanExecute(() => CanNavigate);
            OnSelectLessonCommand = new DelegateCommand(async () => await SelectedLessonHandler()).ObservesCanExecute(() => CanNavigate);
            OnSelectClassesCommand = new DelegateCommand(() => OnSelectClassesHandler()).ObservesCanExecute(() => CanNavigate);
            OnCreateQuizCommand = new DelegateCommand(async () => await CreateQuizHandler()).ObservesCanExecute(() => CanNavigate);
            // RefreshCommand runs the same create flow again; it is passed as the confirm action
            // of the error popup in CreateQuiz, so that popup's button retries the whole create.
            RefreshCommand = new DelegateCommand(async () => await CreateQuizHandler()).ObservesCanExecute(() => CanNavigate);
        }

        /// <summary>
        /// Does nothing when no subject is selected. Otherwise it stores the subject id in the
        /// form, hides the no-class notice left by an earlier subject, and loads that subject's
        /// lessons.
        /// </summary>
        private async Task SelectedSubjectHandler()
        {
            if (SelectedSubject == null)
            {
                return;
            }
            CanNavigate = false;
            ShowNoClass = false;
            ViewModel.SubjectId.Value = SelectedSubject.SubjectId;
            await RunSafe(CallLessonsApiCall(SelectedSubject));
            CanNavigate = true;
        }

        /// <summary>
        /// Stores the lesson id in the form, then loads classes. The class request is keyed by
        /// SelectedSubject, not by the lesson, so a subject must already be selected.
        /// </summary>
        private async Task SelectedLessonHandler()
        {
            if (SelectedLesson == null)
            {
                return;
            }
            CanNavigate = false;
            ViewModel.LessonId.Value = SelectedLesson.LessonId;
            await RunSafe(CallClassesApiCall());
            CanNavigate = true;
        }

        private void OnSelectClassesHandler()
        {
            CanNavigate = false;
            // Passes the ClassesList instance itself to the dialog under the key "ClassList".
            var parameters = new DialogParameters { { "ClassList", ClassesList } };
            _dialogService.ShowDialog("NewClassesDialog", parameters, CloseDialogClassesCallback);
            CanNavigate = true;
        }

        /// <summary>
        /// Reads the choice from the IsSelected flags on the ClassesList items. The returned
        /// parameters are only checked for null and are never read. An empty or null list leaves
        /// ClassesId unchanged.
        /// </summary>
        private void CloseDialogClassesCallback(IDialogResult dialogResult)
        {
            if (dialogResult.Parameters == null)
                return;
            if (ClassesList == null)
                return;
            if (ClassesList.Count == 0)
                return;

            // For example, classes with ids 3, 5 and 7 where only 3 and 7 are flagged give the
            // list [3, 7].
            ViewModel.ClassesId.Value = ClassesList.Where(c => c.IsSelected).Select(s => s.ClassId).ToList();

        }

        private async Task CreateQuizHandler()
        {
            CanNavigate = false;
            // Invalid input skips the service call entirely. CanNavigate is still restored
            // afterwards, so the user can correct the form and try again.
            if (ViewModel.IsValid())
            {
                await CreateQuiz();
            }
            CanNavigate = true;
        }
        /// <summary>
        /// Holds the response of the latest create request. CreateNewQuiz writes it and CreateQuiz
        /// reads it after the awaited call.
        /// </summary>
        QuizViewModel restult;

        private async Task CreateQuiz()
        {
            try
            {
                await RunSafe(CreateNewQuiz());
                // A null response, or one with no Error object, shows a popup whose retry button
                // runs RefreshCommand.
                if (restult == null || restult.Error == null)
                {

                    var error = new GeneralConfirmationPopup(
                        "حدث خطأ .. يرجي المحاولة لاحقاً",
                         GeneralTextType.Default,
                          "اعادة المحاولة",
                          false,
                          string.Empty,
                          false
                          , confirmCommand: RefreshCommand
                          );
                    // The false argument pushes the popup without animation.
                    await PopupNavigation.Instance.PushAsync(error, false);
                }
                // Error code 0 counts as success: the event is tracked and logged to the analytics
                // logger, and a confirmation popup is shown.
                if (restult.Error.ErrorCode == 0)
                {
                    TrackTeacherCreatQuiz();
                    KochavaServicesManager.Current.LogEvent("Create_Quiz", null);
                    var successquizze = new GeneralConfirmationPopup(
                        "تم انشاء الاختبار",
                         GeneralTextType.Default,
                          string.Empty,
                          false,
                          string.Empty,
                          false
                          );
                    await PopupNavigation.Instance.PushAsync(successquizze, false);
                    // Waits for the user to close the confirmation before leaving the page, so the
                    // page is not popped while the popup is still up.
                    await successquizze.PopupClosedTask;
                    await NavigationService.GoBackAsync();
                }               
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Needs LessonList, SelectedLesson and ClassesId to be set, so it only works after the
        /// subject, lesson and class steps.
        /// </summary>
        private async Task CreateNewQuiz()
        {
            // A default token can never be cancelled, so the request runs to completion.
            CancellationToken cancellationToken = default;
            // Sends the matching lesson's LOId, not its LessonId. A list entry with LessonId 5 and
            // LOId 12 sends 12 when lesson 5 is selected; if no entry matches, the default value
            // is sent.
            var lessonId = LessonList.Where(l => l.LessonId == SelectedLesson.LessonId).Select(s => s.LOId).FirstOrDefault();
            // The class ids are joined with semicolons, so [3, 7] becomes "3;7".
            var classesId = string.Join(";", ViewModel.ClassesId.Value);
            // Both dates are sent month first with invariant culture, as two-digit month,
            // two-digit day and four-digit year, whatever the device culture is.
            restult = await _teacherQuizService.TeacherCreateQuiz(ViewModel.Title.Value, ViewModel.Description.Value, lessonId, classesId, ViewModel.StartDate.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture), ViewModel.EndDate.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture), "app", cancellationToken);

        }

        private void TrackTeacherCreatQuiz()
        {
            // Sends the ids from the form model together with the display names from the current
            // selections, with the lesson id turned into a string.
            _trackEventsServices.TrackTeacherCreatQuiz(CurrentUser.UserId, ViewModel.SubjectId.Value, SelectedSubject.SubjectName, ViewModel.LessonId.Value.ToString(), SelectedLesson.itemName);
        }

        private async Task CallLessonsApiCall(Models.Subject subject)
        {
            if (subject == null)
                return;
            // Any error code other than 0 or 10032 leaves LessonList as it was.
            var response = await _teacherQuizService.GetTeacherQuizLesson(subject.SubjectId);
            if (response.Error.ErrorCode == 0)
            {
                LessonList = new ObservableCollection<QuizLesson>(response.ListLesson);
            }
            else
            {
                // Code 10032 replaces the list with an empty one, so lessons from the previous
                // subject no longer appear.
                if (response.Error.ErrorCode == 10032)
                {
                    LessonList = new ObservableCollection<Models.QuizLesson>();
                }

            }
        }

        private async Task CallClassesApiCall()
        {
            // Queries by subject, so every lesson of one subject yields the same class list.
            var response = await _teacherServices.GetTeacherSubjectClassesList(SelectedSubject.SubjectId);
            if (response.Error.ErrorCode == 0)
            {
                // An empty success result returns early and keeps whatever ClassesList held
                // before.
                if (response.ListTeacherClass.Count == 0)
                    return;
                ClassesList = new ObservableCollection<Listteacherclass>(response.ListTeacherClass);
            }
            // Code 10033 turns on the no-class notice; SelectedSubjectHandler turns it off again
            // when a new subject is picked.
            if (response.Error.ErrorCode == 10033)
            {
                ShowNoClass = true;
            }
        }

        /// <summary>
        /// Runs when the page is navigated to and ignores the navigation parameters; the subject
        /// load goes through RunSafe.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            await RunSafe(FirstApiCall());
        }

        private async Task FirstApiCall()
        {
            var response = await _teacherQuizService.GetTeacherSubjectList();
            // A response without an Error object leaves SubjectList unset, so the subject picker
            // stays empty.
            if (response.Error == null)
                return;
            if (response.Error.ErrorCode == 0)
            {
                SubjectList = new ObservableCollection<Models.Subject>(response.SubjectList);
            }
        }
    }
}
