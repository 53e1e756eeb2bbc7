/*
 * Shows a teacher's profile for a given student: the teacher passed in through navigation, plus
 * the subjects, classes and class count returned by the parent service. Initialize needs the
 * StudentId, Teacher and Grade parameters together, sets Teacher at once, then starts
 * GetTeacherProfile wrapped in RunSafe and tracked by TaskMonitor. Each fetched list or count goes
 * into its own property, and each setter raises a change notification for the bound view.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Evvotix.Models;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Parent;
using Sharpnado.Tasks;

namespace Evvotix.ViewModels.Parent
{
    public class ViewTeacherPageViewModel : ViewModelBase
    {
        private readonly IParentStudentService _parentService;

        private List<Subject> subjects;
        public List<Subject> Subjects
        {
            get => subjects;
            set
            {
                // List does not override Equals, so this compares references. Reassigning the same
                // list instance raises no notification, even if its contents changed.
                if (Equals(Subjects, value))
                {
                    return;
                }

                subjects = value;
                RaisePropertyChanged(nameof(Subjects));
            }
        }

        private List<Class> classList;
        public List<Class> ClassList
        {
            get => classList;
            set
            {
                if (Equals(ClassList, value))
                {
                    return;
                }

                classList = value;
                RaisePropertyChanged(nameof(ClassList));
            }
        }

        /// <summary>
        /// Set from the service's ClassNo, not from ClassList.Count, so the two values can differ.
        /// </summary>
        private int numberOfClasses;
        public int NumberOfClasses
        {
            get => numberOfClasses;
            set
            {
                if (numberOfClasses == value)
                {
                    return;
                }

                numberOfClasses = value;
                RaisePropertyChanged(nameof(NumberOfClasses));
            }
        }

        private Models.Teacher teacher;
        public Models.Teacher Teacher
        {
            get => teacher;
            set
            {
                if (Equals(teacher, value))
                {
                    return;
                }

                teacher = value;
                RaisePropertyChanged(nameof(Teacher));
            }
        }

        #region Constructor

        public ViewTeacherPageViewModel(INavigationService navigationService,
                                               IPageDialogService pageDialogService,
                                               IUserDialogs pageDialog,
                                               ISettingsService settingsService,
                                               IDialogService dialogService,
                                               ILoadingPageService lodingPageService,
                                               IParentStudentService parentService
            ) :
            base(navigationService, pageDialogService, pageDialog, settingsService, dialogService, lodingPageService)
        {
            _parentService = parentService;
        }
        #endregion

        public override void Initialize(INavigationParameters parameters)
        {
            // All three keys must be present. If any one is missing, nothing is set or fetched,
            // and the page keeps its defaults: null lists and zero classes.
            if (parameters.ContainsKey("StudentId") && parameters.ContainsKey("Teacher") && parameters.ContainsKey("Grade"))
            {
                string StudentId = parameters.GetValue<string>("StudentId");
                // Teacher is assigned before the fetch starts, and its TeacherId is read from this
                // property for the request.
                Teacher = parameters.GetValue<Models.Teacher>("Teacher");
                int Grade = parameters.GetValue<int>("Grade");

                // Initialize cannot await, so the RunSafe-wrapped call is handed to TaskMonitor
                // and runs on its own.
                TaskMonitor.Create(RunSafe(GetTeacherProfile(StudentId, Teacher.TeacherId, Grade)));
            }
        }

        private async Task FetchFirstApi(string StudentId, string TeacherId, int Grade)
        {
            await RunSafe(GetTeacherProfile(StudentId, TeacherId, Grade));
        }

        protected async Task GetTeacherProfile(string StudentId, string TeacherId, int Grade)
        {
            var dto = await _parentService.GetTeacherData(StudentId, TeacherId, Grade);
            // A null result returns early and leaves every property as it was.
            if (dto == null)
                return;
            // All three properties are replaced together only when at least one subject came back.
            // For example, an empty SubjectList with a ClassNo of 3 leaves NumberOfClasses at its
            // previous value, which is 0 on the first load.
            if (dto.SubjectList.Count > 0)
            {
                Subjects = dto.SubjectList;
                ClassList = dto.ClassList;
                NumberOfClasses = dto.ClassNo;
            }
        }
    }
}
