/*
 * Shows a student's details within one teacher class and offers three actions on them. Initialize
 * takes the Student and the Listteacherclass that ClassStudentsPageViewModel passes under
 * StudentForAnalytics and SelectedStudentClass. GetStudentDetails then loads the profile and the
 * student's class list, using the stored user id as the teacher id. The activity and analytics
 * commands navigate onward with data taken from these properties. The delete command goes through
 * a confirmation dialog whose callback runs the delete and goes back on success. All three
 * commands follow CanNavigate, which the navigation methods clear while a navigation is awaited.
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
using Prism.Services.Dialogs;
using Xamarin.Forms.Internals;
using Evvotix.DTO.Teacher;
using Prism.Services;
using Newtonsoft.Json;
using Evvotix.Services;
using Newtonsoft.Json.Linq;

namespace Evvotix.ViewModels.Teacher
{
    using Student = Evvotix.DTO.Student;
    public class ClassStudentDetailPageViewModel : ViewModelBase
    {

        #region ---- Private fields --

        private IStudyClass _studyClassService;
        /// <summary>
        /// Starts as an empty Student rather than null, so reads of PassedStudent before Initialize
        /// sets it get that object's default StudentId.
        /// </summary>
        private Student _PassedStudent = new Student();
        private ObservableCollection<Liststudentclass> _classeslist = new ObservableCollection<Liststudentclass>();
        private ClassStudentDetailsDTO _Student;
        private string _Studentavatar;

        public Listteacherclass _PassedClass;
        private DelegateCommand _studentActivityCommand;
        private DelegateCommand _studentAnalyticsCommand;
        private DelegateCommand _deleteStudentCommand;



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

        public Student PassedStudent
        {
            get => _PassedStudent;
            set
            {
                if (object.Equals(_PassedStudent, value))
                    return;
                SetProperty(ref _PassedStudent, value);
            }
        }

        public ObservableCollection<Liststudentclass> ClassesList
        {
            get => _classeslist;
            set
            {
                if (object.Equals(ClassesList, value))
                    return;
                SetProperty(ref _classeslist, value);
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


        public Listteacherclass PassedClass
        {
            get => _PassedClass;
            set
            {
                if (object.Equals(_PassedClass, value))
                    return;
                SetProperty(ref _PassedClass, value);
            }
        }

        public DelegateCommand StudentActivityCommand
        {
            get => _studentActivityCommand;
            set
            {
                if (object.Equals(_studentActivityCommand, value))
                    return;
                _studentActivityCommand = value;
                RaisePropertyChanged();
            }
        }

        public DelegateCommand StudentAnalyticsCommand
        {
            get => _studentAnalyticsCommand;
            set
            {
                if (object.Equals(_studentAnalyticsCommand, value))
                    return;
                _studentAnalyticsCommand = value;
                RaisePropertyChanged();
            }
        }

        public DelegateCommand DeleteStudentCommand
        {
            get => _deleteStudentCommand;
            set
            {
                if (object.Equals(_deleteStudentCommand, value))
                    return;
                _deleteStudentCommand = value;
                RaisePropertyChanged();
            }
        }
        #endregion
        public ClassStudentDetailPageViewModel(INavigationService navigationservice,
            IPageDialogService pageDialog,
            IUserDialogs userDialogs,
            ISettingsService settingsService,
            IStudyClass studyClass,
            IDialogService dialogService,
            ILoadingPageService lodingPageService) : base(navigationservice,pageDialog, userDialogs, settingsService,
            dialogService,
            lodingPageService)
        {
            _studyClass = studyClass;
            _dialogService = dialogService;

         
            
            // ObservesCanExecute ties each command's CanExecute to CanNavigate. While a navigation
            // method holds it false, a second tap on any of the three commands is refused.
            StudentActivityCommand = new DelegateCommand(async () =>
            {
                await NavigateToStudentActivity();
            }).ObservesCanExecute(()=> CanNavigate);


            StudentAnalyticsCommand = new DelegateCommand(async () =>
            {
                await NavigateToStudentAnalytics();
            }).ObservesCanExecute(()=> CanNavigate);

            DeleteStudentCommand = new DelegateCommand( () =>
            {
                DeleteStudent();

            }).ObservesCanExecute(()=> CanNavigate);


        }

        #region Public methods       

        /// <summary>
        /// The reply is itself the ClassStudentDetailsDTO. On error code 0 its ListStudentClass
        /// feeds ClassesList, the whole object becomes StudentProfile, and the student's name goes
        /// to the shared toolbar. A nonzero code or any exception leaves both properties as they
        /// were.
        /// </summary>
        private async Task GetStudentDetails(string StudentId, string TeacherId, int ClassId)
        {
            try
            {
                CancellationTokenSource timeoutToken = new CancellationTokenSource();
                var result = await _studyClass.GetClassStudentDetails(StudentId,TeacherId,ClassId,timeoutToken.Token);
                if (result.Error.ErrorCode == 0)
                {
                    ClassesList = new ObservableCollection<Liststudentclass>(result.ListStudentClass);
                    StudentProfile = result;
                    var studentname = StudentProfile.StudentName;
                    AppToolbarViewModel.ToolbarInstance.UserName = studentname;
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Builds the confirmation text from StudentProfile.StudentName and PassedClass.ClassName
        /// on two lines and shows DeleteStudentClassDialog; nothing is deleted here. If either
        /// object is null, building the text throws, the catch absorbs it and no dialog opens.
        /// </summary>
        private void DeleteStudent()
        {
            try
            {
                var dialogParams = new DialogParameters
                {
                    { "", $"{"هل تريد حذف الطالب / الطالبة "} {StudentProfile.StudentName} {Environment.NewLine} {"من فصل "} {PassedClass.ClassName}" }
                };

                _dialogService.ShowDialog("DeleteStudentClassDialog", dialogParams, CloseDialogCallbackAsync);


            }
            catch (Exception)
            {
            }

        }
        /// <summary>
        /// Runs when the dialog closes. A dialog exception is only written to the console. The
        /// delete runs only when the result carries a Confirm key set to true, so closing the
        /// dialog any other way does nothing.
        /// </summary>
        private void CloseDialogCallbackAsync(IDialogResult result)
        {

            if (result.Exception != null)
            {
                Exception error = result.Exception;
                Console.WriteLine("Dialog failed. " + (error.InnerException ?? error).Message);
                return;
            }
            if (result.Parameters.ContainsKey("Confirm") && result.Parameters.GetValue<bool>("Confirm"))
            {
                // The callback is synchronous, so the delete task is handed to Sharpnado's
                // TaskMonitor instead of being awaited here.
                Sharpnado.Tasks.TaskMonitor.Create(RunSafe(ApplyDelete()));
            }
        }
        /// <summary>
        /// Sends the class id and the student's id. Only error code 0 pops this page; any other
        /// code leaves the user on it.
        /// </summary>
        private async Task ApplyDelete()
        {
            CancellationTokenSource timeoutToken = new CancellationTokenSource();
            var result = await _studyClass.DeleteClassStudent(PassedClass.ClassId, PassedStudent.StudentId, timeoutToken.Token);
            if (result.ErrorCode == 0)
            {
                await NavigationService.GoBackAsync();   
            }
        }
        private async Task NavigateToStudentAnalytics()
        {
            // Cleared before the await and set again after it, so the commands stay disabled for
            // the whole navigation. They come back even when PassedStudent is null and no
            // navigation happens.
            CanNavigate = false;
            NavigationParameters Params = new NavigationParameters();
            Params.Add("StudentForAnalytics", PassedStudent);
            // A profile that failed to load leaves StudentProfile null; the analytics page then
            // gets no class count (0).
            Params.Add("StudentNumForAnalytics", StudentProfile?.NoOfClasses);
            if (PassedStudent != null)
            {

                await NavigationService.NavigateAsync("StudentClassAnalyticsPage", Params);
            }

            CanNavigate = true;

        }
        private async Task NavigateToStudentActivity()
        {
            CanNavigate = false;
            NavigationParameters Params = new NavigationParameters();
            Params.Add("StudentProfile", StudentProfile);
            Params.Add("StudentAvatar", StudentAvatar);
            // Falls back to class 0 when PassedClass is null, and the activity page passes this
            // value straight to its service call.
            Params.Add("ClassId", PassedClass?.ClassId ?? 0);
            // A null id here makes ClassStudentActivityPageViewModel keep its own StudentId
            // unchanged.
            Params.Add("Studentid", PassedStudent?.StudentId);
            await NavigationService.NavigateAsync("ClassStudentActivityPage", Params);
            CanNavigate = true;

        }
        public override async void Initialize(INavigationParameters parameters)
        {
                // Each value is taken only when its key is present, so a missing key keeps the
                // current PassedStudent or PassedClass.
                var StudentIdForAnalytics = parameters.ContainsKey("StudentForAnalytics");
                if (StudentIdForAnalytics == true)
                {
                    PassedStudent = parameters.GetValue<Student>("StudentForAnalytics");
                }
                var passedclass = parameters.ContainsKey("SelectedStudentClass");
                if (passedclass == true)
                {
                    PassedClass = parameters.GetValue<Listteacherclass>("SelectedStudentClass");
                }
                // The teacher id is the stored UserIdSetting, not a navigation parameter. Both
                // passed objects must be set by this point.
                await RunSafe(GetStudentDetails(PassedStudent.StudentId, SettingsService.UserIdSetting, PassedClass.ClassId));
          }
        

        #endregion
    }
}
