/*
 * Lists a teacher's assignments and routes the teacher to create a new one or to view the results
 * of an existing one. The list is reloaded from the assignment service every time the page
 * appears. Selecting an assignment reshapes it into a QuizActivity flagged as an assignment, so
 * the quiz result page can serve both kinds.
 */
using System;
using Prism.Navigation;
using Prism.Services;
using Acr.UserDialogs;
using Evvotix.Services.Interfaces;
using Prism.Services.Dialogs;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using Evvotix.DTO;
using Prism.Commands;
using Evvotix.Models;
using Evvotix.Services.Interfaces.Teacher;

namespace Evvotix.ViewModels.Teacher
{
    public class AssignmentsPageViewModel : ViewModelBase
    {
        #region Constructor
        public AssignmentsPageViewModel(INavigationService navigationService,
IPageDialogService pageDialogService,
         IUserDialogs userDialogs,
         ISettingsService settingsService,
           ITeacherAssignmentService teacherAssignmentService,
 IDialogService dialogService
          , ILoadingPageService lodingPageService) : base(navigationService, pageDialogService, userDialogs, settingsService, dialogService, lodingPageService)
        {
            _teacherAssignmentService = teacherAssignmentService;
            CreateAssignmentCommand = new DelegateCommand(async () =>
            {
                await NavigationService.NavigateAsync("CreateAssignmentPage");
            });
            // Selection runs only while CanNavigate is true; the tapped Listass is passed straight
            // to OnSelectQuiz.
            SelectAssignmentCommand = new DelegateCommand<Evvotix.DTO.Listass>(async (item) => await OnSelectQuiz(item)).ObservesCanExecute(() => CanNavigate);
        }
        #endregion

        #region properties 
        /// <summary>
        /// Public with change notification; GetAssignments reads the service through it.
        /// </summary>
        public ITeacherAssignmentService _teacherAssignmentService
        {
            get => teacherAssignmentService;
            set
            {
                if (object.Equals(teacherAssignmentService, value))
                {
                    return;
                }
                teacherAssignmentService = value;
                OnPropertyChanged(nameof(this._teacherAssignmentService));
            }
        }
        private ITeacherAssignmentService teacherAssignmentService;

        public ObservableCollection<Evvotix.DTO.Listass> AssignmentesModel
        {
            get => _AssignmentesModel;
            set
            {
                if (object.Equals(AssignmentesModel, value))
                {
                    return;
                }
                // The equality guard before SetProperty skips notification when the same
                // collection instance is assigned again.
                SetProperty(ref _AssignmentesModel, value, nameof(AssignmentesModel));
            }
        }
        private ObservableCollection<Evvotix.DTO.Listass> _AssignmentesModel;

        public DelegateCommand CreateAssignmentCommand
        {
            get => createAssignmentCommand;
            set
            {
                if (object.Equals(CreateAssignmentCommand, value))
                {
                    return;
                }
                createAssignmentCommand = value;
                OnPropertyChanged(nameof(this.CreateAssignmentCommand));
            }
        }
        private DelegateCommand createAssignmentCommand;

        public DelegateCommand<Evvotix.DTO.Listass> SelectAssignmentCommand
        {
            get => selectAssignmentCommand;
            set
            {
                if (object.Equals(SelectAssignmentCommand, value))
                {
                    return;
                }
                selectAssignmentCommand = value;
                OnPropertyChanged(nameof(this.SelectAssignmentCommand));
            }
        }
        private DelegateCommand<Listass> selectAssignmentCommand;


        #endregion

        #region Methode 
        /// <summary>
        /// Copies the assignment's fields onto a QuizActivity. AssId becomes QuizId, AssDate
        /// becomes QuiztDate, and IsAssigment is set to true. The object is passed under the
        /// "QuizActivity" key, so TeacherQuizResultPage must read that exact key. No page-level
        /// null check is made here.
        /// </summary>
        private async Task OnSelectQuiz(Listass item)
        {
            QuizActivity quizActivity = new QuizActivity();
            quizActivity.ActivityId = item.ActivityId;
            quizActivity.Description = item.Description;
            quizActivity.Name = item.Name;
            quizActivity.NoOfStudents = item.NoOfStudents;
            quizActivity.QuizId = item.AssId;
            quizActivity.QuiztDate = item.AssDate;
            quizActivity.IsAssigment = true;
            NavigationParameters naParameters = new NavigationParameters();
            naParameters.Add("QuizActivity", quizActivity);
            await NavigationService.NavigateAsync(
                "TeacherQuizResultPage",
                naParameters
                );
        }
        /// <summary>
        /// Only an ErrorCode of 0 replaces the list; any other code leaves the current list
        /// untouched. Every exception is caught and ignored, including one thrown when Error is
        /// null, so a failed load shows no message and the old list stays.
        /// </summary>
        private async Task GetAssignments()
        {
            try
            {
                var result = await _teacherAssignmentService.GetTeacherAssignmentList();
                if (result.Error.ErrorCode == 0)
                {
                    AssignmentesModel = new ObservableCollection<Listass>(result.ListAss);
                }
            }
            catch (Exception)
            {

            }
        }
        #endregion

        #region Overrides 
        /// <summary>
        /// Fires on each appearance, so assignments created on CreateAssignmentPage show up when
        /// the teacher returns here.
        /// </summary>
        public async override void OnAppearing()
        {
            await RunSafe(GetAssignments());
        }
        #endregion
    }
}
