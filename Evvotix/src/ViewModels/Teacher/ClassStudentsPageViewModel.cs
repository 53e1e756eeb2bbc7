/*
 * Lists the students of one teacher class and opens a student's detail page when a student is
 * selected. Initialize takes the Listteacherclass that ClassesPageViewModel passes under
 * ClassObjectFromSelectedClass and derives a title and a class id from it. OnAppearing then puts
 * that title on the shared toolbar and fetches the class's students through IStudyClass. Selecting
 * a student forwards both the student and the class under StudentForAnalytics and
 * SelectedStudentClass, the keys ClassStudentDetailPageViewModel reads.
 */
using Xamarin.Forms;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Threading;
using Evvotix.DTO;
using Prism.Commands;
using Prism.Navigation;
using Acr.UserDialogs;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.StudyClasses;
using Prism.Services;
using Prism.Services.Dialogs;
using Evvotix.DTO.Teacher;

namespace Evvotix.ViewModels.Teacher
{
    using Student = Evvotix.DTO.Student;
    public class ClassStudentsPageViewModel : ViewModelBase
    {
        #region ---- Private fields --

        private IStudyClass _studyClassService;
        private ObservableCollection<Student> _StudentsList = new ObservableCollection<Student>();
        private Listteacherclass _ClassDetails;
        /// <summary>
        /// Set only by Initialize, and stays 0 until a class with a non-empty name arrives.
        /// </summary>
        private int _classid;
        private string cName;
        private DelegateCommand<Student> _selectedstudentCommand;
       

        #endregion


        #region ---- Public properties ----
        private IStudyClass _studyClass
        {
            get => _studyClassService;
            set
            {
                if (object.Equals(_studyClassService, value))
                    return;
                _studyClassService = value;
                RaisePropertyChanged();
            }
        }

        public ObservableCollection<Student> StudentsList
        {
            get => _StudentsList;
            set
            {
                if (object.Equals(StudentsList, value))
                    return;
                SetProperty(ref _StudentsList, value);
            }
        }

        public Listteacherclass ClassDetails
        {
            get => _ClassDetails;
            set
            {
                if (object.Equals(_ClassDetails, value))
                    return;
                SetProperty(ref _ClassDetails, value);
            }
        }

        private int Classid
        {
            get => _classid;
            set
            {
                if (_classid == value)
                    return;
                _classid = value;
                RaisePropertyChanged();
            }
        }

        public string ClassName
        {
            get => cName;
            set
            {
                if (string.Equals(cName, value, StringComparison.Ordinal)) return;
                cName = value;
                RaisePropertyChanged();
            }
        }

        public DelegateCommand<Student> SelectedStudentCommand
        {
            get => _selectedstudentCommand;
            set
            {
                if (object.Equals(SelectedStudentCommand, value))
                    return;
                _selectedstudentCommand = value;
                RaisePropertyChanged();
            }
        }

        #endregion

        public ClassStudentsPageViewModel(INavigationService navigationservice,
            IPageDialogService pageDialog,
            IUserDialogs userDialogs, ISettingsService settingsService,
            IStudyClass studyClass,
            IDialogService dialogService,
            ILoadingPageService lodingPageService) : base(navigationservice,pageDialog, userDialogs, settingsService,
            dialogService,
            lodingPageService)
        {
            _studyClass = studyClass;


            // This command does not observe CanNavigate, so it stays executable while a navigation
            // is in progress.
            SelectedStudentCommand = new DelegateCommand<Student>(async(std) =>
            { 
           
               await GetStudentClassDetails(std);
  
            });
         
        }

 
        #region Public methods       
        /// <summary>
        /// Does not navigate for a null student. The class sent along is ClassDetails as received,
        /// which the detail page needs for its class id.
        /// </summary>
        private async Task GetStudentClassDetails(Student student)
        {
            NavigationParameters Params = new NavigationParameters();
            Params.Add("StudentForAnalytics", student);
            Params.Add("SelectedStudentClass", ClassDetails);

            if (student != null)
            {
                await NavigationService.NavigateAsync("ClassStudentDetailPage", Params);
            }     
        }
        /// <summary>
        /// On error code 0, the returned Student list replaces StudentsList as a new collection. A
        /// nonzero code or any exception keeps the previous list.
        /// </summary>
        private async Task GetStudentList(int classid)
        {
            try
            {
                CancellationTokenSource timeoutToken = new CancellationTokenSource();
                var result = await _studyClass.GetClassStudentsList(classid, timeoutToken.Token);
                if (result.Error.ErrorCode == 0)
                {
                    StudentsList = new ObservableCollection<Student>(result.Student);
                }
            }
            catch (Exception)
            {
            }
        }
        public override void Initialize(INavigationParameters parameters)
        {
            // Without the key nothing is set, so ClassName stays null and Classid stays 0.
            var classobj = parameters.ContainsKey("ClassObjectFromSelectedClass");
            if (classobj == true)
            {
                ClassDetails = parameters.GetValue<Listteacherclass>("ClassObjectFromSelectedClass");
                // Title and id are both taken only when the class has a name. For example, a class
                // named X with id 12 gives the title prefix followed by X and Classid 12, while an
                // empty name leaves Classid at 0.
                if (!string.IsNullOrEmpty(ClassDetails.ClassName))
                {
                    ClassName = $" {"طلاب فصل "}{ClassDetails.ClassName}";
                    Classid = ClassDetails.ClassId;
                    AppToolbarViewModel.ToolbarInstance.UserName = ClassName;

                }

            }
        }

        public override async void OnAppearing()
        {
            // Pages pushed from here put the student's name on the same toolbar, so the class
            // title is restored each time this page appears again.
            if (!string.IsNullOrEmpty(ClassName))
            {
                var Cname = ClassName;
                AppToolbarViewModel.ToolbarInstance.UserName = Cname;
            }

            // Fetched on each appearance rather than in Initialize, so returning from the detail
            // page after a delete refetches the list. With no class set, the request uses Classid
            // 0.
            await RunSafe(GetStudentList(Classid));
        }

        #endregion
    }
}
