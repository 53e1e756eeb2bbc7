/*
 * Backs a student's class-search tab: it loads the subjects the student may search by, finds
 * classes by numeric class code, by teacher text or by a chosen subject, and lets the student ask
 * to join or leave a listed class. OnAppearing fills AvailableSubjects and SubjectsList, and the
 * subject search depends on them: until that load returns, AvailableSubjects is empty and a
 * subject search only shows an alert. Each successful search replaces ClassSearchResult with a new
 * collection and sets Display; a failed one shows an alert and hides the results. AskToJoinCommand
 * routes a tapped result by its status to OnAskToJoin or LeaveClass, and each changes that
 * result's status in place when the server returns error code 0.
 */
using Acr.UserDialogs;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Evvotix.DTO;
using Evvotix.Models;
using Evvotix.Services.Data.TrackEvents;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Student;
using Evvotix.Views;
using Sharpnado.Tasks;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Evvotix.Services.Interfaces.LogService;
using Evvotix.Services.Interfaces.StudyClasses;

namespace Evvotix.ViewModels.Student
{
    public class ClassSearchTabPageViewModel : ViewModelBase
    {
        /// <summary>
        /// Used only to record a join event after the server accepts a join request.
        /// </summary>
        private readonly ITrackEventsServices _trackEventsServices;
        /// <summary>
        /// Serves the code, teacher and subject searches and sends join requests.
        /// </summary>
        private readonly IStudentAddClassService _studentAddClassService;
        /// <summary>
        /// Used only by GetStudentSubjectListService to load the searchable subjects.
        /// </summary>
        private readonly IStudentHomeService _studenthomeservice;
        /// <summary>
        /// Used only by ConfirmLeaveClass to take the student out of a class.
        /// </summary>
        private readonly IStudyClass _StudentClassService;
        private ICloudLogService cloudLogService;
        /// <summary>
        /// A public property despite its underscore name; the catch blocks of the subject load and
        /// the three searches log through it.
        /// </summary>
        public ICloudLogService _cloudLogService
        {
            get => cloudLogService; set
            {
                if (Equals(cloudLogService, value))
                {
                    return;
                }

                cloudLogService = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Holds the class code typed for the code search: Search validates it and reads its
        /// ClassId, and OnAskToJoin replaces it with a new instance after an accepted join request.
        /// </summary>
        private AddClassViewModel viewModel = new AddClassViewModel();
        /// <summary>
        /// LeaveClass sets this to the class being left, and a failed search or an accepted join
        /// request resets it to null.
        /// </summary>
        private ClassSearch ourClass = new ClassSearch();
        private ICommand _SearchForClassCommand;
        private ObservableCollection<Gradesubject> _SubjectsList = new ObservableCollection<Gradesubject>();
        private Gradesubject _SelectedSubject = new Gradesubject();
        /// <summary>
        /// SubjectId values from the subject-list load; SearchForClassBySubject lets a subject be
        /// searched only if its id matches one of these.
        /// </summary>
        private List<string> _AvailableSubjects = new List<string>();
        private ObservableCollection<ClassSearch> _ClassSearchResult = new ObservableCollection<ClassSearch>();

        public ICommand SearchForClassCommand
        {
            get => _SearchForClassCommand; set
            {
                if (Equals(_SearchForClassCommand, value))
                {
                    return;
                }
                _SearchForClassCommand = value;
                OnPropertyChanged();
            }
        }
        

        private DelegateCommand<ClassSearch> _AskToJoinCommand;
        public DelegateCommand<ClassSearch> AskToJoinCommand
        {
            get => _AskToJoinCommand; set
            {
                if (Equals(AskToJoinCommand, value))
                {
                    return;
                }
                _AskToJoinCommand = value;
                OnPropertyChanged();
            }
        }
        private DelegateCommand _SearchByTeacherCommand;
        public DelegateCommand SearchByTeacherCommand
        {
            get => _SearchByTeacherCommand; set
            {
                if (Equals(_SearchByTeacherCommand, value))
                {
                    return;
                }
                _SearchByTeacherCommand = value;
                OnPropertyChanged();
            }
        }

        private DelegateCommand _SearchBySubjectCommand;
        public DelegateCommand SearchBySubjectCommand
        {
            get => _SearchBySubjectCommand; set
            {
                if (Equals(_SearchBySubjectCommand, value))
                {
                    return;
                }
                _SearchBySubjectCommand = value;
                OnPropertyChanged();
            }
        }

        

        public AddClassViewModel ViewModel
        {
            get => viewModel;
            set
            {
                if (Equals(viewModel, value))
                {
                    return;
                }
                viewModel = value;
                RaisePropertyChanged(nameof(ViewModel));
            }
        }
        /// <summary>
        /// Set true when a search returns error code 0, and false when a search returns any other
        /// code or a join request is accepted.
        /// </summary>
        private bool display;
        public bool Display
        {
            get => display;
            set
            {
                if (display == value)
                {
                    return;
                }
                display = value;
                RaisePropertyChanged(nameof(Display));
            }
        }

        public ClassSearch OurClass
        {
            get => ourClass;
            set
            {
                if (Equals(ourClass, value))
                {
                    return;
                }
                ourClass = value;
                RaisePropertyChanged(nameof(OurClass));
            }
        }
        private string userClassId;
        public string UserClassId
        {
            get => userClassId;
            set
            {
                if (string.Equals(userClassId, value, StringComparison.Ordinal))
                {
                    return;
                }
                userClassId = value;
                RaisePropertyChanged(nameof(UserClassId));
            }
        }
        /// <summary>
        /// The equality check runs before SetProperty, so assigning the same instance returns
        /// without raising a change.
        /// </summary>
        public ObservableCollection<Gradesubject> SubjectsList
        {
            get => _SubjectsList;
            set
            {
                if (Equals(SubjectsList, value))
                {
                    return;
                }
                SetProperty(ref _SubjectsList, value);
            }
        }
        public Gradesubject SelectedSubject
        {
            get => _SelectedSubject;
            set
            {
                if (Equals(_SelectedSubject, value))
                {
                    return;
                }
                SetProperty(ref _SelectedSubject, value);
            }
        }

        /// <summary>
        /// Free text read by SearchByTeacherCommand when it runs; the ordinal comparison means a
        /// change of letter case alone still counts as a new value.
        /// </summary>
        private string _TeacherClassParamter;
        public string TeacherClassParamter
        {
            get => _TeacherClassParamter;
            set
            {
                if (string.Equals(_TeacherClassParamter, value, StringComparison.Ordinal))
                {
                    return;
                }
                SetProperty(ref _TeacherClassParamter, value);
            }
        }
        public List<string> AvailableSubjects
        {
            get => _AvailableSubjects;
            set
            {
                if (Equals(AvailableSubjects, value))
                {
                    return;
                }
                SetProperty(ref _AvailableSubjects, value);
            }
        }

        /// <summary>
        /// Searches assign a new collection rather than clearing this one, so the change
        /// notification raised here is what refreshes anything bound to it.
        /// </summary>
        public ObservableCollection<ClassSearch> ClassSearchResult
        {
            get => _ClassSearchResult;
            set
            {
                if (Equals(ClassSearchResult, value))
                {
                    return;
                }
                _ClassSearchResult = value;
                RaisePropertyChanged(nameof(ClassSearchResult));
            }
        }
        /// <summary>
        /// Loads the subjects the student may search by for a grade and role, copying their
        /// SubjectId values into AvailableSubjects and the full items into SubjectsList. The grade
        /// string goes through Convert.ToInt32, so a non-numeric value such as "abc" throws
        /// FormatException and lands in the catch, while a null string converts to 0.
        /// </summary>
        private async Task GetStudentSubjectListService(string _studentId, string grade, int UserRole)
        {
            var cts = new System.Threading.CancellationTokenSource();
            try
            {
                var GradeId = Convert.ToInt32(grade);
                var SubjectList = await _studenthomeservice.GetStudentSearchSubjectListService(_studentId, GradeId, UserRole, cts.Token);

                // A null response or an empty GradeSubjects leaves both lists with their earlier
                // contents; a null GradeSubjects throws and is logged by the catch.
                if (SubjectList != null && SubjectList.GradeSubjects.Count > 0)
                {
                    var list = SubjectList.GradeSubjects.Select(s => s.SubjectId).ToList();
                    AvailableSubjects = list;
                    SubjectsList = new ObservableCollection<Gradesubject>(SubjectList.GradeSubjects);

                }

            }
            catch (Exception ex)
            {
                // Hides any loading overlay so an error cannot leave it on screen, then logs the
                // exception text with the student id and grade.
                UserDialogs.Instance.HideLoading();
                Dictionary<string, string> Params = new Dictionary<string, string>();
                Params.Add("GetStudentSubjectListService", ex.ToString());
                Params.Add("_studentId : ", _studentId);
                Params.Add("grade : ", grade);
                _cloudLogService.LogError(ex, Params);
            }
        }

        /// <summary>
        /// Stores the services and builds the four commands. Only AskToJoinCommand observes
        /// CanNavigate, so only join and leave are blocked while one is already running; the search
        /// commands have no such guard.
        /// </summary>
        public ClassSearchTabPageViewModel(INavigationService navigationService,
            IPageDialogService pageDialogService,
             IUserDialogs pageDialog,
             ITrackEventsServices trackEventsServices,
            ISettingsService settingsService,
            IStudentAddClassService studentAddClassService, IDialogService dialogService, ILoadingPageService lodingPageService,
            IStudentHomeService studentHomeService,
            IStudyClass studyClass
            , ICloudLogService cloudLogService)
            : base(navigationService, pageDialogService, pageDialog, settingsService, dialogService, lodingPageService)
        {
            _trackEventsServices = trackEventsServices;
            _studentAddClassService = studentAddClassService;
            _studenthomeservice = studentHomeService;
            _StudentClassService = studyClass;
            _cloudLogService = cloudLogService;

            // Built with the Xamarin.Forms Command, unlike the other three, which are Prism
            // DelegateCommands.
            SearchForClassCommand = new Command(async () => await Search());
            // SelectedSubject and TeacherClassParamter are read inside the lambdas, so each run
            // searches the values bound at that moment, not those at construction.
            SearchBySubjectCommand = new DelegateCommand(async () => await SearchForClassBySubject(SelectedSubject));
            SearchByTeacherCommand = new DelegateCommand(async () => await SearchForClassByTeacher(TeacherClassParamter));
            // JoinOrUnJoin sets CanNavigate to false on entry and back to true at its end, which
            // disables this command for the duration through ObservesCanExecute.
            AskToJoinCommand = new DelegateCommand<ClassSearch>(async (SelectedClass) => await JoinOrUnJoin(SelectedClass)).ObservesCanExecute(() => CanNavigate);

        }
        private void TrackStudentJoinClass(ClassSearch _class)
        {
            _trackEventsServices.TrackStudentJoinClass();
        }
        /// <summary>
        /// Starts the subject-list load each time the page appears, without awaiting it;
        /// TaskMonitor.Create observes the task wrapped in the base class's RunSafe. The arguments,
        /// including Int32.Parse of the role setting, are evaluated before the task exists, so a
        /// non-numeric role throws from OnAppearing itself.
        /// </summary>
        public override void OnAppearing()
        {
            TaskMonitor.Create(RunSafe(GetStudentSubjectListService(SettingsService.UserIdSetting, SettingsService.YearIdSetting, Int32.Parse(SettingsService.RoleIdSetting))));
        }

        /// <summary>
        /// Runs the code search only when the typed ClassId passes ValidateProperties and also
        /// parses as an int; a code that validates but fails Int32.TryParse, such as "3000000000"
        /// which is beyond Int32.MaxValue, does nothing and shows no alert.
        /// </summary>
        private async Task Search()
        {
            try
            {
                if (ViewModel.ValidateProperties() == true)
                {
                    if (Int32.TryParse(ViewModel.ClassId, out int Result))
                    {
                        await RunSafe(SearchForClass(Result));
                    }
                }
                else
                {
                    await DialogService.DisplayAlertAsync(string.Empty, "من فضلك قم بإدخال كود الفصل بشكل صحيح", "حسنًا");
                }

            }
            catch (Exception ex)
            {
                UserDialogs.Instance.HideLoading();
                Dictionary<string, string> Params = new Dictionary<string, string>();
                Params.Add("Search", ex.ToString());
                Params.Add("studentid : ", SettingsService.UserIdSetting);
                Params.Add("ClassId : ", ViewModel?.ClassId);
                _cloudLogService.LogError(ex, Params);
            }

        }
        /// <summary>
        /// Looks up a class by numeric id while showing the loading overlay. Error code 0 replaces
        /// ClassSearchResult with the returned classes and sets Display; any other code builds a
        /// ValidationError from the server's code and message, shows that message, hides the
        /// results and clears OurClass. A null response shows a fixed alert instead. The overlay is
        /// hidden on every path, by the catch when something throws.
        /// </summary>
        private async Task SearchForClass(int classId)
        {
            try
            {
                // Resetting ValidationError first clears any error left from an earlier search.
                ValidationError = new ValidationErrorViewModel();

                var cts = new System.Threading.CancellationTokenSource();
                UserDialogs.Instance.ShowLoading("جاري التحميل ... من فضلك انتظر", MaskType.Black);
                var SearchClassResponse = await _studentAddClassService.SEARCHCLASS(classId);
                if (SearchClassResponse != null)
                {
                    if (SearchClassResponse.Error.ErrorCode == 0)
                    {
                        // A null Class would make the ObservableCollection constructor throw
                        // ArgumentNullException, which the catch logs after hiding the overlay.
                        ClassSearchResult = new ObservableCollection<ClassSearch>(SearchClassResponse.Class);
                        Display = true;
                    }


                    // A separate if rather than an else, but ErrorCode is not changed between the
                    // two checks, so exactly one branch runs.
                    if (SearchClassResponse.Error.ErrorCode != 0)
                    {
                        ValidationError = new ValidationErrorViewModel(SearchClassResponse.Error.ErrorCode, SearchClassResponse.Error.ErrorMessage, true);
                        await DialogService.DisplayAlertAsync(string.Empty, ValidationError.ErrorMessage, "حسنًا");
                        Display = false;
                        OurClass = null;
                    }
                }
                else
                {
                    await DialogService.DisplayAlertAsync(string.Empty, "لا يوجد فصل دراسي بهذا الكود", "حسنًا");

                }
                UserDialogs.Instance.HideLoading();
            }
            catch (Exception ex)
            {
                UserDialogs.Instance.HideLoading();
                Dictionary<string, string> Params = new Dictionary<string, string>();
                Params.Add("SearchForClass", ex.ToString());
                Params.Add("studentid : ", SettingsService.UserIdSetting);
                Params.Add("ClassId : ", classId.ToString());
                _cloudLogService.LogError(ex, Params);
            }
        }

        /// <summary>
        /// Follows the same flow as SearchForClass, keyed on the teacher text. A null or empty
        /// teacherName skips the service call and the overlay and only shows an alert;
        /// whitespace-only text is still sent, since IsNullOrEmpty does not treat it as empty.
        /// </summary>
        private async Task SearchForClassByTeacher(string teacherName)
        {
            try
            {

                if (!string.IsNullOrEmpty(teacherName))
                {
                    ValidationError = new ValidationErrorViewModel();

                    var cts = new System.Threading.CancellationTokenSource();
                    UserDialogs.Instance.ShowLoading("جاري التحميل ... من فضلك انتظر", MaskType.Black);
                    var SearchClassResponse = await _studentAddClassService.SearchClassByTeacher(teacherName);
                    if (SearchClassResponse != null)
                    {
                        if (SearchClassResponse.Error.ErrorCode == 0)
                        {
                            ClassSearchResult = new ObservableCollection<ClassSearch>(SearchClassResponse.Class);
                            Display = true;
                        }
                        if (SearchClassResponse.Error.ErrorCode != 0)
                        {
                            ValidationError = new ValidationErrorViewModel(SearchClassResponse.Error.ErrorCode, SearchClassResponse.Error.ErrorMessage, true);
                            await DialogService.DisplayAlertAsync(string.Empty, ValidationError.ErrorMessage, "حسنًا");
                            Display = false;
                            OurClass = null;
                        }
                    }
                    else
                    {
                        await DialogService.DisplayAlertAsync(string.Empty, "لا يوجد فصول دراسية لهذا المدرس", "حسنًا");

                    }

                }
                else
                {
                    await DialogService.DisplayAlertAsync(string.Empty, "من فضلك قم بإدخال إسم المدرس أو رقم الموبايل", "حسنًا");

                }

                // Runs on each path that does not throw, including the empty-name path that never
                // showed the overlay.
                UserDialogs.Instance.HideLoading();
            }
            catch (Exception ex)
            {
                UserDialogs.Instance.HideLoading();
                Dictionary<string, string> Params = new Dictionary<string, string>();
                Params.Add("SearchForClassByTeacher", ex.ToString());
                Params.Add("studentid : ", SettingsService.UserIdSetting);
                Params.Add("teacherName : ", teacherName);
                _cloudLogService.LogError(ex, Params);
            }
        }
        /// <summary>
        /// Searches classes for the chosen subject, but only when its id matches an entry in
        /// AvailableSubjects. The match is a substring test, each available id being checked with
        /// Contains(SubjectId): with available ids "12" and "5", a chosen id "2" matches "12". On a
        /// nonzero error code it shows a fixed alert rather than the server's message, though
        /// ValidationError still keeps the server's code and message.
        /// </summary>
        private async Task SearchForClassBySubject(Gradesubject studentSubject)
        {
            try
            {
                if (studentSubject != null)
                {
                    var myAvailableSubject = AvailableSubjects.FirstOrDefault(stringToCheck => stringToCheck.Contains(studentSubject.SubjectId));
                    if (myAvailableSubject != null)
                    {

                        ValidationError = new ValidationErrorViewModel();

                        var cts = new System.Threading.CancellationTokenSource();
                        UserDialogs.Instance.ShowLoading("جاري التحميل ... من فضلك انتظر", MaskType.Black);
                        var SearchClassResponse = await _studentAddClassService.SearchClassBySubject(studentSubject.SubjectId);
                        if (SearchClassResponse != null)
                        {
                            if (SearchClassResponse.Error.ErrorCode == 0)
                            {
                                ClassSearchResult = new ObservableCollection<ClassSearch>(SearchClassResponse.Class);
                                Display = true;
                            }
                            if (SearchClassResponse.Error.ErrorCode != 0)
                            {
                                ValidationError = new ValidationErrorViewModel(SearchClassResponse.Error.ErrorCode, SearchClassResponse.Error.ErrorMessage, true);
                                await DialogService.DisplayAlertAsync(string.Empty, "لا يوجد فصول دراسية لهذه المادة", "حسنًا");
                                Display = false;
                                OurClass = null;
                            }
                        }
                        else
                        {
                            await DialogService.DisplayAlertAsync(string.Empty, "لا يوجد فصول دراسية لهذه المادة", "حسنًا");

                        }
                    }
                    else
                    {
                        // An unmatched subject shows an alert naming SubjectName and returns
                        // early, skipping HideLoading; no overlay has been shown on this path.
                        await DialogService.DisplayAlertAsync(string.Empty, "  من فضلك قم بإضافة مادة " + studentSubject.SubjectName + " إلي حسابك لتتمكن من الاشتراك في الفصول الخاصه بها ", "حسنًا");
                        return;

                    }

                }
                else
                {
                    // A null subject shows an alert; the search and the overlay are skipped.
                    await DialogService.DisplayAlertAsync(string.Empty, "من فضلك قم بإختيار مادة اولاً", "حسنًا");
                }

                UserDialogs.Instance.HideLoading();
            }
            catch (Exception ex)
            {
                // Logs the subject's name, id and grade together with the user id and role.
                UserDialogs.Instance.HideLoading();
                Dictionary<string, string> Params = new Dictionary<string, string>();
                Params.Add("Seach for class exception", ex.ToString());
                Params.Add("SubjectName : ", studentSubject.SubjectName);
                Params.Add("SubjectId : ", studentSubject.SubjectId);
                Params.Add("Grade : ", studentSubject.GradeName);
                Params.Add("user : ", SettingsService.UserIdSetting);
                Params.Add("role : ", SettingsService.RoleIdSetting);
                _cloudLogService.LogError(ex, Params);
            }
        }

        /// <summary>
        /// Handles a tap on a result, with CanNavigate false for the whole call. A null class or a
        /// status other than 0, 2 or 3 does nothing. The Kochava "Class_Join" event is logged once
        /// RunSafe returns, whatever error code the server sent.
        /// </summary>
        private async Task JoinOrUnJoin(ClassSearch selectedclass)
        {
            this.CanNavigate = false;
            if (selectedclass != null)
            {
                // Status 0 or 3 means the student can ask to join, and status 2 means the student
                // can leave. The local status becomes 1 "Append" or 0 "New" only when the server
                // accepted the request.
                if (selectedclass.Status.StatusId == 0 || selectedclass.Status.StatusId == 3)
                {
                    await RunSafe(OnAskToJoin(selectedclass));
                    KochavaServicesManager.Current.LogEvent("Class_Join", null);
                }
                // This check runs after the join branch may have set the status to 1, so one
                // tap never both joins and leaves.
                if (selectedclass.Status.StatusId == 2)
                {
                    await LeaveClass(selectedclass);
                }
            }

            this.CanNavigate = true;

        }

        /// <summary>
        /// Sends a join request for the class id. Error code 0 records a tracking event, hides the
        /// results, clears OurClass, replaces ViewModel, shows a confirmation and then sets the
        /// passed object's status to 1 "Append"; the object itself is changed, and assigning null
        /// to selectedclass afterwards clears only the local parameter. A nonzero code only stores
        /// a ValidationError built from the server's code and message, with no alert. A null
        /// response changes nothing.
        /// </summary>
        private async Task OnAskToJoin(ClassSearch selectedclass)
        {

            if (selectedclass == null)
            {
                await DialogService.DisplayAlertAsync("انتظار القبول ", "تاكد من وجود فصل", "حسنًا");
            }
            var inviteResponse = await _studentAddClassService.SENDCLASSINVITATION(selectedclass.ClassId);
            if (inviteResponse != null)
            {

                if (inviteResponse.Error.ErrorCode == 0)
                {
                    TrackStudentJoinClass(selectedclass);

                    Display = false;
                    OurClass = null;
                    ViewModel = new AddClassViewModel();
                    await DialogService.DisplayAlertAsync("", "تم إرسال طلب الإنضمام للفصل بنجاح", "حسنًا");
                    selectedclass.Status.StatusId = 1;
                    selectedclass.Status.StatusName = "Append";
                    selectedclass = null;

                }

                if (inviteResponse.Error.ErrorCode != 0)
                {
                    ValidationError = new ValidationErrorViewModel(inviteResponse.Error.ErrorCode, inviteResponse.Error.ErrorMessage, true);



                }
            }
        }
        /// <summary>
        /// Stores the class in OurClass, then asks for confirmation through
        /// PageDialog.ConfirmAsync, and calls ConfirmLeaveClass through RunSafe only when it
        /// returns true.
        /// </summary>
        private async Task LeaveClass(ClassSearch selectedclass)
        {
            try
            {
                OurClass = selectedclass;
                // The class is left only when the user confirms in this prompt; choosing cancel
                // leaves it untouched.
                var result = await this.PageDialog.ConfirmAsync("هل تريد مغادرة هذا الفصل ؟", string.Empty, "حسنًا", "إلغاء", null);
                if (result)
                {
                    await RunSafe(ConfirmLeaveClass(selectedclass));
                }

            }
            catch (Exception ex)
            {

            }
        }
        private void CloseDialogCallbackAsync(IDialogResult result)
        {
            if (result.Exception is { } exception)
            {
                System.Console.WriteLine("Dialog failed. " +
                                  $"{(exception.InnerException ?? exception).Message}");
            }
            else if (result.Parameters.ContainsKey("Confirm"))
            {
                if (result.Parameters.GetValue<bool>("Confirm"))
                {
                    Task.Run(async () => await RunSafe(ConfirmLeaveClass(OurClass)));
                }
            }
        }
        /// <summary>
        /// Asks the class service to remove the current user from the class. Error code 0 shows a
        /// confirmation and sets the passed object's status back to 0 "New", which makes
        /// JoinOrUnJoin treat it as joinable on the next tap; any other code changes nothing and
        /// shows nothing.
        /// </summary>
        private async Task ConfirmLeaveClass(ClassSearch selectedclass)
        {
            var CancelResponse = await _StudentClassService.ExitClassStudent(selectedclass.ClassId, SettingsService.UserIdSetting);
            if (CancelResponse.ErrorCode == 0)
            {
                await DialogService.DisplayAlertAsync("", "تم إلغاء الإشتراك بنجاح", "حسنًا");
                selectedclass.Status.StatusId = 0;
                selectedclass.Status.StatusName = "New";
                selectedclass = null;

            }

        }
    }
}
