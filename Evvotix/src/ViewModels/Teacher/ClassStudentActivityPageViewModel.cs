/*
 * Shows one student's activity in one class to a teacher. Initialize reads the class id, student
 * id, profile and avatar that ClassStudentDetailPageViewModel passes under ClassId, Studentid,
 * StudentProfile and StudentAvatar, and puts the student's name on the shared toolbar. It then
 * calls GetStudentActivity, which asks ITeacherServices for the activity list and replaces
 * StudentActivities when the reply carries error code 0. The id properties must be set before that
 * call, because it reads them rather than taking arguments.
 */
using Acr.UserDialogs;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Evvotix.DTO;
using Evvotix.DTO.Teacher;
using Listactivity = Evvotix.DTO.Listactivity;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.StudyClasses;
using Evvotix.Services.Interfaces.Teacher;
using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Evvotix.ViewModels.Teacher
{
    public  class ClassStudentActivityPageViewModel : ViewModelBase
    {
        #region ---- Private fields --

        private ITeacherServices _teacherService;
        private int _classid;
        private string _studentId;
        private ClassStudentDetailsDTO _Student;
        private string _Studentavatar;

        #endregion

        #region ---- Public properties ----
        private ITeacherServices _teacherServices
        {
            get => _teacherService;
            set
            {
                if (object.Equals(_teacherService, value))
                    return;
                _teacherService = value;
                RaisePropertyChanged();
            }
        }

        public int Classid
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

        public string StudentId
        {
            get => _studentId;
            set
            {
                if (string.Equals(_studentId, value, StringComparison.Ordinal)) return;
                _studentId = value;
                RaisePropertyChanged();
            }
        }
        /// <summary>
        /// The list is replaced as a whole rather than changed item by item, so a bound list gets
        /// one PropertyChanged per load. The guard compares references, because
        /// ObservableCollection does not override Equals.
        /// </summary>
        public ObservableCollection<Listactivity> StudentActivities
        {
            get => studentActivities;
            set
            {
                if (object.Equals(StudentActivities, value))
                    return;
                SetProperty(ref studentActivities, value);
            }
        }

        public ClassStudentDetailsDTO StudentProfile
        {
            get => _Student;
            set
            {
                if (object.Equals(_Student, value))
                    return;
                SetProperty(ref _Student, value);
            }
        }


        public string StudentAvatar
        {
            get => _Studentavatar;
            set
            {
                if (string.Equals(_Studentavatar, value, StringComparison.Ordinal)) return;
                SetProperty(ref _Studentavatar, value);
            }
        }


        /// <summary>
        /// Starts as an empty collection, so a bound list shows nothing rather than null until the
        /// first successful load.
        /// </summary>
        private ObservableCollection<Listactivity> studentActivities = new ObservableCollection<Listactivity>();

        public ClassStudentActivityPageViewModel(INavigationService navigationService,
            IPageDialogService pageDialogService,
            IUserDialogs userDialogs,
            ISettingsService settingsService,
            ITeacherServices teacherServices,
            IDialogService dialogService,
            ILoadingPageService lodingPageService) : base(navigationService, pageDialogService, userDialogs, settingsService,
            dialogService,
            lodingPageService)
        {
            _teacherServices = teacherServices;

        }

        #endregion

        #region Public methods
       
        /// <summary>
        /// Reads StudentId and Classid from the properties, so Initialize has to assign them first.
        /// A nonzero error code or any exception leaves StudentActivities as it was, for example
        /// the empty initial collection.
        /// </summary>
        private async Task GetStudentActivity()
        {
            try
            {
                CancellationTokenSource timeoutToken = new CancellationTokenSource();
                var result = await _teacherServices.GetStudentClassActivity(StudentId,Classid, timeoutToken.Token);
                if (result.Error.ErrorCode == 0)
                {
                    StudentActivities = new ObservableCollection<Listactivity>(result.ListActivity);
                }
            }
            catch (Exception)
            {
            }
        }

        public override async void Initialize(INavigationParameters parameters)
        {

            int ClassId = parameters.GetValue<int>("ClassId");

            Classid = ClassId;


            string ID = parameters.GetValue<string>("Studentid");
            // Only a non-empty id replaces StudentId. When the detail page passes a null id, the
            // property keeps its current value, which is null on a fresh instance.
            if (!string.IsNullOrEmpty(ID))
            {
                StudentId = ID;
            }

            ClassStudentDetailsDTO StudentObj = parameters.GetValue<ClassStudentDetailsDTO>("StudentProfile");
            string StdAvatar = parameters.GetValue<string>("StudentAvatar");

            if (StudentObj != null)
            {
                StudentProfile = StudentObj;
                var studentname = StudentProfile.StudentName;
                // The student's name replaces the title on the toolbar shared through
                // ToolbarInstance. ClassStudentsPageViewModel puts its class title back in its own
                // OnAppearing.
                AppToolbarViewModel.ToolbarInstance.UserName = studentname;
            }

            if (!string.IsNullOrEmpty(StdAvatar))
            {
                StudentAvatar = StdAvatar;
            }

            // Awaited last, after every property the request reads has been set.
            await RunSafe(GetStudentActivity());


        }

        #endregion


    }
}
