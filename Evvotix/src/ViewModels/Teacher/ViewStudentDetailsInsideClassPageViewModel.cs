/*
 * Backs a page that shows one student within one class. Initialize requires both the class and the
 * student under the keys that ViewStudentsInsideClassPageViewModel sends, stores them, then loads
 * the student's activities for that class from the teacher service. The statistics command
 * forwards the same pair onward under the same keys, so the next page receives exactly what this
 * one got. CanNavigate gates the command and is cleared while navigation is awaited.
 */
using Acr.UserDialogs;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Rg.Plugins.Popup.Services;
using Evvotix.DTO;
using Evvotix.Constant;
using Evvotix.Models.Enums;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Teacher;
using Evvotix.Views.PopUps;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace Evvotix.ViewModels.Teacher
{
    using Student = Evvotix.DTO.Student;
    public class ViewStudentDetailsInsideClassPageViewModel : ViewModelBase
    {
        #region Fields
        private ITeacherServices _teacherServicesValue;
        private DTO.Teacher.Listteacherclass classObject;
        /// <summary>
        /// Starts empty so bindings have a value before Initialize assigns the real student.
        /// </summary>
        private Student student = new Student();
        /// <summary>
        /// Starts as an empty collection, so the list binding shows nothing until a successful load
        /// replaces it.
        /// </summary>
        private ObservableCollection<DTO.Listactivity> studentActivities = new ObservableCollection<DTO.Listactivity>();


        private DelegateCommand _ViewStudentsStatisticsCommand;

        #endregion

        #region Constructor
        public ViewStudentDetailsInsideClassPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService, IUserDialogs pageDialog, ISettingsService settingsService, IDialogService dialogService, ILoadingPageService lodingPageService,

            ITeacherServices teacherServices) : base(navigationService, pageDialogService, pageDialog, settingsService, dialogService, lodingPageService)
        {
            _teacherServices = teacherServices;

            ViewStudentsStatisticsCommand = new DelegateCommand(async () =>
            {
                await ViewStudentsStatisticsHandler();
            }).ObservesCanExecute(() => CanNavigate);

        }


        #endregion

        #region Properties
        private ITeacherServices _teacherServices
        {
            get => _teacherServicesValue;
            set
            {
                if (Equals(_teacherServicesValue, value))
                {
                    return;
                }
                _teacherServicesValue = value;
                OnPropertyChanged();
            }
        }


        public DTO.Teacher.Listteacherclass ClassObject
        {
            get => classObject;
            set
            {
                if (Equals(classObject, value))
                    return;

                SetProperty(ref classObject, value);
            }
        }
        public Student Student
        {
            get => student;
            set
            {
                if (Equals(student, value))
                    return;

                SetProperty(ref student, value);
            }
        }

        public ObservableCollection<Listactivity> StudentActivities
        {
            get => studentActivities;
            set
            {
                // Compares against the current field through the getter, so assigning the same
                // collection instance raises nothing.
                if (Equals(StudentActivities, value))
                    return;

                SetProperty(ref studentActivities, value);
            }
        }



        public DelegateCommand ViewStudentsStatisticsCommand
        {
            get => _ViewStudentsStatisticsCommand;
            set
            {
                if (Equals(_ViewStudentsStatisticsCommand, value))
                {
                    return;
                }
                _ViewStudentsStatisticsCommand = value;
                OnPropertyChanged();
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Clears CanNavigate for the duration of the awaited navigation and restores it
        /// afterwards, disabling the command meanwhile.
        /// </summary>
        private async Task ViewStudentsStatisticsHandler()
        {
            CanNavigate = false;
            var navParams = new NavigationParameters();
            // These key names match the ones this page's own Initialize reads, so the class and
            // student pass along unchanged.
            navParams.Add("ClassObjectFromviewStudentsPage", ClassObject);
            navParams.Add("StudentObjectFromviewStudentsPage", Student);

            await NavigationService.NavigateAsync("ViewStudentStatisticsInsideClassPage", navParams);
            CanNavigate = true;
        }

        /// <summary>
        /// Fetches the activities of Student in ClassObject. An ErrorCode of 0 replaces
        /// StudentActivities with a fresh collection built from result.ListActivity, raising one
        /// property change rather than per-item events. Any other code, or any exception, leaves
        /// the previous list in place and shows the user no message.
        /// </summary>
        private async Task GetStudentActivity()
        {
            try
            {

                var token = new System.Threading.CancellationTokenSource();
                var result = await _teacherServices.GetStudentClassActivity(Student.StudentId, ClassObject.ClassId, token.Token);

                if (result.Error.ErrorCode == 0)
                {
                    StudentActivities = new ObservableCollection<Listactivity>(result.ListActivity);
                }
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Declared async void, so the caller does not wait for the activity load. Both keys must
        /// be present; if either is missing, nothing is set, no load happens, and the empty
        /// defaults remain.
        /// </summary>
        public async override void Initialize(INavigationParameters parameters)
        {
            if (parameters.ContainsKey("ClassObjectFromviewStudentsPage") && parameters.ContainsKey("StudentObjectFromviewStudentsPage"))
            {
                ClassObject = parameters.GetValue<DTO.Teacher.Listteacherclass>("ClassObjectFromviewStudentsPage");
                Student = parameters.GetValue<Student>("StudentObjectFromviewStudentsPage");

                await RunSafe(GetStudentActivity());

            }
        }





        #endregion

    }
}
