/*
 * Lets a user choose a student's subjects per term and save them as additions and removals.
 * Initialize picks the user from the navigation parameters. InitializeStart then loads the
 * subjects offered for that user's year and the subjects the user already has, and marks the
 * offered ones that match. The UI sees only offered subjects whose Term equals StudingTerm, which
 * SetSelectedTerm sets, and SetSelectedSubject toggles rows and keeps ISSelectedSubjects current.
 * EditSubjectFlow sends the difference through AddOrEditSubjects, shows the result and on success
 * goes to the home page for the role; OnLaterSubjects goes there without saving.
 */
using System;

using Acr.UserDialogs;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using System.Threading;
using System.Threading.Tasks;
using Evvotix.Services.Interfaces.Parent;
using Evvotix.Services.Interfaces.UserProfile;
using System.Windows.Input;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using Evvotix.Models;
using System.Linq;
using Mapster;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Student;
using Evvotix.DTO;
using Evvotix.Services.Interfaces.LogService;

namespace Evvotix.ViewModels.Parent
{
    public class SubjectAddationViewModel : ViewModelBase
    {
        private readonly ISubjectAddationService _subjectService;
        private readonly IUserProfileService _userProfileService;
        private readonly IStudentHomeService _studentHomeService;
        /// <summary>
        /// InitializeUI appends one entry here for each subject the user already has.
        /// </summary>
        private ObservableCollection<StudentSubjectViewModel> studentSubjectViewModel = new ObservableCollection<StudentSubjectViewModel>();
        private readonly ISettingsService _settingsService;

        protected ICloudLogService _cloudLogService;

        private ICommand _selectTermCommand;
        private ICommand _checkSubjectCommand;
        private DelegateCommand _addNewSubjectsCommand;
        private ICommand _laterSubjectsCommand;
        private ICommand _availableSubjectApiCommand;
        private ICommand _selectedIndexChangedCommand;
        /// <summary>
        /// Backing list of every offered subject across all terms; the AvailableSubjectList getter
        /// exposes only the selected term's part, while InitializeUI works on this whole list.
        /// </summary>
        private ObservableCollection<StudentSubjectViewModel> availableSubjectList = new ObservableCollection<StudentSubjectViewModel>();
        private bool _ISSelectedSubjects;
        private int _studingYear;
        private SupportedYear _selectedstudingYear;
        private int _studingTerm;
        /// <summary>
        /// Answer of the latest save call, read by EditSubjectFlow after AddOrEditSubjects
        /// finishes.
        /// </summary>
        private BaseDTO Subject_Response;
        private User _currentUser;
        /// <summary>
        /// Subjects the user already has; stays null until a fetch returns a non-empty list, and
        /// while it is null InitializeUI does nothing.
        /// </summary>
        private List<SubjectIndex> _onlineUserSubject;
        /// <summary>
        /// Term id passed in from the main page, 1 when none is given; applied only after loading.
        /// </summary>
        private int UserTermSelection;
        /// <summary>
        /// Fixed year choices with year_id 1 through 6; the constructor and InitializeUI look up
        /// SelectedstudingYear here by year_id.
        /// </summary>
        private List<SupportedYear> _StageYears = new List<SupportedYear>()
        {
            new SupportedYear() { year_id = 1, display_name = "الصف الأول الابتدائى" },
            new SupportedYear() { year_id = 2, display_name = "الصف الثانى الابتدائى" },
            new SupportedYear() { year_id = 3, display_name = "الصف الثالث الابتدائى" },
            new SupportedYear() { year_id = 4, display_name = "الصف الرابع الابتدائى" },
            new SupportedYear() { year_id = 5, display_name = "الصف الخامس الابتدائى" },
            new SupportedYear() { year_id = 6, display_name = "الصف السادس الابتدائى" }
        };
        private TermViewModel _selectedTerm = new TermViewModel();
        private List<TermViewModel> _Terms = new List<TermViewModel>();

        public SubjectAddationViewModel(INavigationService navigationService,
                      IPageDialogService pageDialogService,
                      IUserDialogs pageDialog,
                      ISubjectAddationService subjectService,
                      ISettingsService settingsService,
                      IUserProfileService userProfileService,
                      IStudentHomeService studentHomeService,
                      IDialogService dialogService,
                      ILoadingPageService lodingPageService,
                      ICloudLogService cloudLogService) : base(navigationService, pageDialogService, pageDialog, settingsService, dialogService, lodingPageService)
        {


            _subjectService = subjectService;
            _userProfileService = userProfileService;
            _studentHomeService = studentHomeService;
            _settingsService = settingsService;
            _cloudLogService = cloudLogService;
            // Starts from the signed-in user; Initialize can replace it with a child passed in
            // navigation, who then drives both fetches and the save.
            CurrentUser = settingsService.GetCurrentUserSetting();
            AvailableSubjectList = new ObservableCollection<StudentSubjectViewModel>();


            SelectTermCommand = new Command<TermViewModel>(term => SetSelectedTerm(term));
            CheckSubjectCommand = new Command<StudentSubjectViewModel>(subject => SetSelectedSubject(subject));
            SelectedIndexChangedCommand = new Command<SupportedYear>(supportYear => SelectedIndexChanged(supportYear));
            // Enabled only while CanNavigate is true; Prism queries it again whenever CanNavigate
            // raises a change notification.
            AddNewSubjectsCommand = new DelegateCommand(async () => await EditSubjectFlow()).ObservesCanExecute(() => CanNavigate);
            LaterSubjectsCommand = new Command(async () => await OnLaterSubjects());

            // One TermViewModel per entry in OnlineTerms, with IsChecked set in advance on the one
            // whose id equals CurrentTerm.
            Terms = OnlineTerms.Select(t => new TermViewModel
            {
                display_name = t.TermName,
                term_id = t.TermId,
                IsChecked = CurrentTerm == t.TermId ? true : false
            }).ToList();

            // Sets StudingTerm from the matching term, which filters AvailableSubjectList. If no
            // term matches, null is passed, every term ends unchecked and StudingTerm stays 0, so
            // only subjects with Term 0 would show.
            SetSelectedTerm(Terms.Where(t => t.term_id == CurrentTerm).FirstOrDefault());


            ValidationError = new ValidationErrorViewModel();

            // A non-empty YearIdSetting must hold an integer, or Convert.ToInt32 throws; a value
            // outside 1 to 6 leaves SelectedstudingYear null and studingYear at 0.
            if (!string.IsNullOrEmpty(SettingsService.YearIdSetting))
            {
                SelectedstudingYear = StageYears.Where(a => a.year_id == Convert.ToInt32(SettingsService.YearIdSetting)).FirstOrDefault();
            }
            else
            {
                SelectedstudingYear = StageYears.FirstOrDefault();
            }
        }

        public ICommand SelectTermCommand
        {
            get { return _selectTermCommand; }
            set
            {
                if (Equals(_selectTermCommand, value)) return;
                _selectTermCommand = value;
                OnPropertyChanged(nameof(SelectTermCommand));
            }
        }

        public ICommand CheckSubjectCommand
        {
            get { return _checkSubjectCommand; }
            set
            {
                if (Equals(_checkSubjectCommand, value)) return;
                _checkSubjectCommand = value;
                OnPropertyChanged(nameof(CheckSubjectCommand));
            }
        }

        public DelegateCommand AddNewSubjectsCommand
        {
            get { return _addNewSubjectsCommand; }
            set
            {
                if (Equals(_addNewSubjectsCommand, value)) return;
                _addNewSubjectsCommand = value;
                OnPropertyChanged(nameof(AddNewSubjectsCommand));
            }
        }
        public ICommand LaterSubjectsCommand
        {
            get { return _laterSubjectsCommand; }
            set
            {
                if (Equals(_laterSubjectsCommand, value)) return;
                _laterSubjectsCommand = value;
                OnPropertyChanged(nameof(LaterSubjectsCommand));
            }
        }
        public ICommand AvailableSubjectApiCommand
        {
            get { return _availableSubjectApiCommand; }
            set
            {
                if (Equals(_availableSubjectApiCommand, value)) return;
                _availableSubjectApiCommand = value;
                OnPropertyChanged(nameof(AvailableSubjectApiCommand));
            }
        }
        public ICommand SelectedIndexChangedCommand
        {
            get { return _selectedIndexChangedCommand; }
            set
            {
                if (Equals(_selectedIndexChangedCommand, value)) return;
                _selectedIndexChangedCommand = value;
                OnPropertyChanged(nameof(SelectedIndexChangedCommand));
            }
        }

        public ObservableCollection<StudentSubjectViewModel> StudentSubjectViewModel
        {
            get { return studentSubjectViewModel; }
            set
            {
                // Also raises AvailableSubjectList, so a bound list reads its filtered copy again
                // when this collection is replaced.
                if (Equals(StudentSubjectViewModel, value)) return;
                studentSubjectViewModel = value;
                RaisePropertyChanged(nameof(StudentSubjectViewModel));
                RaisePropertyChanged(nameof(AvailableSubjectList));
            }
        }

        public ObservableCollection<StudentSubjectViewModel> AvailableSubjectList
        {
            // Builds a new collection on every read, filtered by StudingTerm; with backing items
            // of Term 1, 1 and 2 and StudingTerm 2 it returns one item. The items are shared with
            // the backing list, so toggling IsChecked sticks, but adding to or removing from the
            // returned collection changes nothing.
            get { return new ObservableCollection<StudentSubjectViewModel>(availableSubjectList.Where(av => av.Term == StudingTerm).ToList()); }
            set
            {
                if (Equals(AvailableSubjectList, value)) return;
                // Replaces the whole backing list, all terms included, not only the filtered view.
                availableSubjectList = value;
                RaisePropertyChanged(nameof(AvailableSubjectList));
            }
        }

        public bool ISSelectedSubjects
        {
            get { return _ISSelectedSubjects; }
            set
            {
                if (_ISSelectedSubjects == value) return;
                SetProperty(ref _ISSelectedSubjects, value);
            }
        }


        public int studingYear
        {
            get { return _studingYear; }
            set
            {
                if (_studingYear == value) return;
                _studingYear = value;
                RaisePropertyChanged(nameof(studingYear));
            }
        }

        public SupportedYear SelectedstudingYear
        {
            get { return _selectedstudingYear; }
            set
            {
                if (Equals(_selectedstudingYear, value)) return;
                _selectedstudingYear = value;
                RaisePropertyChanged(nameof(SelectedstudingYear));
                // A null year leaves studingYear at its previous value.
                if (value != null)
                {
                    studingYear = value.year_id;
                }

            }
        }

        public List<SupportedYear> StageYears
        {
            get { return _StageYears; }
            set
            {
                if (Equals(StageYears, value)) return;
                _StageYears = value;
                OnPropertyChanged(nameof(StageYears));
            }
        }

        public int StudingTerm
        {
            get { return _studingTerm; }
            set
            {
                if (_studingTerm == value) return;
                _studingTerm = value;
                RaisePropertyChanged(nameof(StudingTerm));
                // Makes the bound subject list filter again for the new term.
                RaisePropertyChanged(nameof(AvailableSubjectList));
            }
        }
        public TermViewModel SelectedTerm
        {
            get { return _selectedTerm; }
            set
            {
                if (Equals(_selectedTerm, value)) return;
                _selectedTerm = value;
                RaisePropertyChanged(nameof(SelectedTerm));

            }
        }

        public List<TermViewModel> Terms
        {
            get { return _Terms; }
            set
            {
                if (Equals(Terms, value)) return;
                _Terms = value;
                OnPropertyChanged(nameof(Terms));
            }
        }

        public User CurrentUser
        {
            get { return _currentUser; }
            set
            {
                if (Equals(_currentUser, value)) return;
                _currentUser = value;
                OnPropertyChanged(nameof(CurrentUser));
            }
        }
        public List<SubjectIndex> OnlineUserSubject
        {
            get { return _onlineUserSubject; }
            set
            {
                if (Equals(OnlineUserSubject, value)) return;
                _onlineUserSubject = value;
                OnPropertyChanged(nameof(OnlineUserSubject));
            }
        }
        private void SelectedIndexChanged(SupportedYear supportYear)
        {

        }


        /// <summary>
        /// Compares by reference, so _term must be one of the objects in Terms. The match is
        /// checked, becomes SelectedTerm and sets StudingTerm, and every other term is unchecked;
        /// with null, all terms end unchecked and SelectedTerm and StudingTerm keep their values.
        /// </summary>
        void SetSelectedTerm(TermViewModel _term)
        {
            foreach (var term in Terms)
            {
                if (_term == term)
                {
                    term.IsChecked = true;
                    SelectedTerm = _term;
                    StudingTerm = term.term_id;
                }
                else
                {
                    term.IsChecked = false;
                }
            }
        }

        void SetSelectedSubject(StudentSubjectViewModel subject)
        {
            // Rows marked UnChanged cannot be toggled; subject must not be null.
            if (subject.UnChanged) return;
            subject.IsChecked = !subject.IsChecked;

            // Counts only checked rows of the current term, because AvailableSubjectList is
            // filtered; checked rows of other terms do not set ISSelectedSubjects.
            if (AvailableSubjectList.Where(a => a.IsChecked == true).Count() > 0)
            {
                ISSelectedSubjects = true;
            }
            else
            {
                ISSelectedSubjects = false;
            }
        }

        async Task EditSubjectFlow()
        {

            try
            {
                // AddOrEditSubjects runs inside RunSafe and stores its answer in Subject_Response
                // before the checks below.
                await RunSafe(AddOrEditSubjects());
                // Subject_Response holds this save's answer; without one it is null and this
                // method returns silently.
                if (Subject_Response == null)
                    return;

                if (Subject_Response.ErrorCode == 0)
                {
                    await DialogService.DisplayAlertAsync("احسنت", "تم الاضافة بنجاح", "حسنا");
                    // Role "1" goes to the student home and role "2" to the parent home; any other
                    // role stays on this page after the alert.
                    if (SettingsService.RoleIdSetting == "1")
                    {
                        await NavigationService.NavigateAsync("NavigationPage/../StudentHomeTabPage");
                    }
                    if (SettingsService.RoleIdSetting == "2")
                    {
                        await NavigationService.NavigateAsync("NavigationPage/../ParentHomeTabPage");
                    }


                }
                if (Subject_Response.ErrorCode != 0)
                {
                    // Keeps the server's error in ValidationError and shows its message; the user
                    // stays on the page and can try again.
                    ValidationError = new ValidationErrorViewModel(Subject_Response.ErrorCode, Subject_Response.ErrorMessage, true);
                    await DialogService.DisplayAlertAsync("خطا في الاضافة", ValidationError.ErrorMessage, "حسنا");
                    return;
                }

            }
            catch (Exception ex)
            {
                // The error is logged with the user id and name from settings, and the user is
                // shown nothing.
                Dictionary<string, string> dictionary = new Dictionary<string, string>();
                dictionary.Add("failed to call Subject Addation", nameof(SubjectAddationViewModel));
                dictionary.Add("User Id : ", _settingsService.UserIdSetting);
                dictionary.Add("User Name : ", _settingsService.UserNameSetting);
                _cloudLogService.LogError(ex, dictionary);
            }

        }

        private async Task AddOrEditSubjects()
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            // Newly checked subjects of the current term, ids joined with ';' and empty when there
            // are none. Example: A checked and not added before, B unchecked and added before, C
            // checked and added before gives "A" here and "B" below, and C is not sent.
            var SectedSubjects = string.Join(";", AvailableSubjectList.Where(av => (av.IsChecked == true && av.AddedBefore == false)).Select(av => av.SubjectId));
            // Subjects the user had before and has now unchecked; only the current term's rows are
            // compared.
            var DeletedSubject = string.Join(";", AvailableSubjectList.Where(av => (av.IsChecked == false && av.AddedBefore == true)).Select(av => av.SubjectId));
            // Sends the change for CurrentUser, which may be the child passed in navigation rather
            // than the signed-in user.
            var response = await _subjectService.EDITSUTDENTSUBJECTS(CurrentUser.UserId, SectedSubjects.ToString(), DeletedSubject.ToString(), cts.Token);
            // Kept whatever it is, so EditSubjectFlow shows a failure as well as a success and
            // never an earlier answer again.
            Subject_Response = response;
            if (response == null)
                return;
        }

        async Task OnLaterSubjects()
        {
            // Same role routing as after a successful save, but nothing is sent.
            if (SettingsService.RoleIdSetting == "1")
            {
                await NavigationService.NavigateAsync("NavigationPage/../StudentHomeTabPage");
            }
            if (SettingsService.RoleIdSetting == "2")
            {
                await NavigationService.NavigateAsync("NavigationPage/../ParentHomeTabPage");
            }
        }


        public override async void Initialize(INavigationParameters parameters)
        {
            // Coming from the main page, the term arrives as a string; empty or missing means term
            // 1, otherwise it must parse as an integer or int.Parse throws.
            if (parameters.ContainsKey("StudentFromMainPage"))
            {
                var termCategoryFromParent = parameters.GetValue<string>("SelectedTermFromMainPage");
                if (string.IsNullOrEmpty(termCategoryFromParent))
                {
                    UserTermSelection = 1;
                }
                else
                {
                    UserTermSelection = int.Parse(termCategoryFromParent);
                }

                await RunSafe(InitializeStart());
                // Runs after loading, so the term chosen on the main page replaces the one picked
                // in the constructor and the list is filtered for it.
                SetSelectedTerm(Terms.Where(t => t.term_id == UserTermSelection).FirstOrDefault());
            }

            if (parameters.ContainsKey("StudentFromParentKid"))
            {
                // Replaces CurrentUser before loading, so both fetches and the later save use the
                // child's id and year; if both keys are present, the loading runs twice.
                CurrentUser = parameters.GetValue<User>("StudentFromParentKid");
                await RunSafe(InitializeStart());
            }




        }

        async Task InitializeStart()
        {
            // Order matters: InitializeUI marks the offered subjects using the user's own
            // subjects, so both must be loaded first, and it is skipped when nothing is offered.
            await FetchAvailableSubject();
            await FetchUserSubjectData();
            if (availableSubjectList.Count > 0)
            {
                InitializeUI();
            }

        }
        async Task FetchUserSubjectData()
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            List<SubjectIndex> _list = await _studentHomeService.GetStudentSubjectService(CurrentUser.UserId, cts.Token);
            // An empty answer keeps the previous OnlineUserSubject, which is null on a first load,
            // so InitializeUI then returns without marking anything.
            if (_list.Count > 0)
            {
                OnlineUserSubject = _list;
            }
        }


        async Task FetchAvailableSubject()
        {
            CancellationTokenSource cts = new CancellationTokenSource();

            // Asks for the subjects of CurrentUser.StudingYear, sent as a string.
            var response = await _subjectService.GETAVAILABLESUBJECTS(CurrentUser.StudingYear.ToString(), cts.Token);
            if (response == null)
                return;

            // Only a zero error code replaces the backing list; a null response or any other code
            // leaves it as it was.
            if (response.Error.ErrorCode == 0)
            {
                // Mapster copies each item into a StudentSubjectViewModel row by matching member
                // names.
                AvailableSubjectList = new ObservableCollection<StudentSubjectViewModel>(response.ListSubject.Adapt<List<StudentSubjectViewModel>>());
                return;
            }
        }

        void InitializeUI()
        {
            // Without the user's subjects, nothing is marked and the year picker is not updated.
            if (OnlineUserSubject == null)
                return;

            foreach (var item in OnlineUserSubject)
            {
                // CoverImage takes the user subject's IconOfList value.
                StudentSubjectViewModel.Add(new StudentSubjectViewModel() { SubjectName = item.SubjectName, SubjectId = item.SubjectId, CoverImage = item.IconOfList });

            }

            // Marks offered subjects of every term, not only the current one, matching ids without
            // regard to case through ToLower.
            availableSubjectList.ForEach(av =>
            {
                av.IsChecked = (OnlineUserSubject.Any(st => st.SubjectId.ToLower() == av.SubjectId.ToLower()));

            });
            // Right after this, AddedBefore equals IsChecked on every row, so a save made before
            // any tap sends empty add and delete lists.
            availableSubjectList.ForEach(av =>
            {
                av.AddedBefore = (OnlineUserSubject.Any(st => st.SubjectId.ToLower() == av.SubjectId.ToLower()));

            });


            // Sets the year picker to the loaded user's year; a year missing from StageYears gives
            // null, which leaves studingYear unchanged.
            SelectedstudingYear = StageYears.Where(s => s.year_id == CurrentUser.StudingYear).FirstOrDefault();

        }




    }
}
