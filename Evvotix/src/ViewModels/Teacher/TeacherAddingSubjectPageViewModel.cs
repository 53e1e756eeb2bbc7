/*
 * Backs a teacher's subject-selection screen: the teacher picks a school year and a term, ticks
 * subjects from that year's available list, and saves additions and removals in one request.
 * Choosing a year runs InitializeStart, which fetches the year's subjects and then marks the ones
 * the teacher already had as checked and AddedBefore; that list arrives through Initialize. The
 * full available list is kept in a backing field, but the bound property returns only the selected
 * term's subjects, so every tick count and every save works on that filtered view. Saving goes
 * through EditSubjectFlow, which compares checked flags with AddedBefore, keeps the service reply
 * in Subject_Response, and shows a success or error alert; thrown exceptions are logged to the
 * cloud log with the user's id and name.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using Mapster;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Evvotix.DTO;
using Evvotix.Models;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.LogService;
using Evvotix.Services.Interfaces.Parent;
using Evvotix.Services.Interfaces.Teacher;
using Evvotix.ViewModels.Parent;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Evvotix.ViewModels.Teacher
{
    public class TeacherAddingSubjectPageViewModel : ViewModelBase
    {
        #region Service
        /// <summary>
        /// Supplies the available subjects for a school year, and the add-by-user call used by
        /// AddSubject.
        /// </summary>
        private readonly ISubjectAddationService _subjectService;
        /// <summary>
        /// Supplies the edit call that sends additions and removals together, and the teacher's
        /// current subject list.
        /// </summary>
        private readonly ITeacherServices _teacherServices;
        private readonly ICloudLogService _cloudLogService;
        private readonly ISettingsService _settingsService;

        #endregion Service

        #region Commands

        /// <summary>
        /// Like the other command properties, the setter raises a change only when a different
        /// instance is assigned.
        /// </summary>
        public ICommand SelectTermCommand
        {
            get
            {
                return _selectTermCommand;
            }
            set
            {
                if (Equals(_selectTermCommand, value))
                {
                    return;
                }

                _selectTermCommand = value;
                OnPropertyChanged(nameof(SelectTermCommand));
            }
        }

        public ICommand CheckSubjectCommand
        {
            get
            {
                return _checkSubjectCommand;
            }
            set
            {
                if (Equals(_checkSubjectCommand, value))
                {
                    return;
                }

                _checkSubjectCommand = value;
                OnPropertyChanged(nameof(CheckSubjectCommand));
            }
        }

        public DelegateCommand AddNewSubjectsCommand
        {
            get
            {
                return _addNewSubjectsCommand;
            }
            set
            {
                if (Equals(_addNewSubjectsCommand, value))
                {
                    return;
                }

                _addNewSubjectsCommand = value;
                OnPropertyChanged(nameof(AddNewSubjectsCommand));
            }
        }

        public ICommand AvailableSubjectApiCommand
        {
            get
            {
                return _availableSubjectApiCommand;
            }
            set
            {
                if (Equals(_availableSubjectApiCommand, value))
                {
                    return;
                }

                _availableSubjectApiCommand = value;
                OnPropertyChanged(nameof(AvailableSubjectApiCommand));
            }
        }

        public ICommand SelectedIndexChangedCommand
        {
            get
            {
                return _selectedIndexChangedCommand;
            }
            set
            {
                if (Equals(_selectedIndexChangedCommand, value))
                {
                    return;
                }

                _selectedIndexChangedCommand = value;
                OnPropertyChanged(nameof(SelectedIndexChangedCommand));
            }
        }

        public DelegateCommand AccountSettingCommand
        {
            get
            {
                return _accountSettingCommand;
            }
            set
            {
                if (Equals(_accountSettingCommand, value))
                {
                    return;
                }

                _accountSettingCommand = value;
                OnPropertyChanged(nameof(AccountSettingCommand));
            }
        }
        #endregion Commands

        #region Properties
        /// <summary>
        /// Subjects the teacher already had. Initialize replaces this list, and InitializeUI and
        /// GetSubjects match available subjects against it by SubjectId.
        /// </summary>
        private ObservableCollection<Subject> _addededSubjectsList = new ObservableCollection<Subject>();
        public ObservableCollection<Subject> AddedSubjectsList
        {
            get
            {
                return _addededSubjectsList;
            }
            set
            {
                if (Equals(_addededSubjectsList, value))
                {
                    return;
                }

                _addededSubjectsList = value;
                OnPropertyChanged(nameof(AddedSubjectsList));
            }
        }

        /// <summary>
        /// True while at least one subject of the selected term is checked. Only SetSelectedSubject
        /// recomputes it, so loading a list does not update it.
        /// </summary>
        private bool _ISSelectedSubjects;

        public bool ISSelectedSubjects
        {
            get
            {
                return _ISSelectedSubjects;
            }
            set
            {
                if (_ISSelectedSubjects == value)
                {
                    return;
                }

                SetProperty(ref _ISSelectedSubjects, value);
            }
        }

        /// <summary>
        /// Set by FetchUserSubjectData, and only when the service returns a non-empty list.
        /// </summary>
        private List<SubjectDTO> _onlineUserSubject;
        public List<SubjectDTO> OnlineUserSubject
        {
            get
            {
                return _onlineUserSubject;
            }
            set
            {
                if (Equals(_onlineUserSubject, value))
                {
                    return;
                }

                _onlineUserSubject = value;
                OnPropertyChanged(nameof(OnlineUserSubject));
            }
        }

        /// <summary>
        /// Read by GetSubjects to set IsChecked and UnChanged. InitializeUI appends to it and never
        /// clears it.
        /// </summary>
        private ObservableCollection<StudentSubjectViewModel> _TeacherSubject = new ObservableCollection<StudentSubjectViewModel>();
        public ObservableCollection<StudentSubjectViewModel> TeacherSubject
        {
            get
            {
                return _TeacherSubject;
            }
            set
            {
                if (Equals(TeacherSubject, value))
                {
                    return;
                }

                _TeacherSubject = value;
                RaisePropertyChanged(nameof(TeacherSubject));
                // Also raised for AvailableSubjectList so that bindings on the filtered list
                // refresh.
                RaisePropertyChanged(nameof(AvailableSubjectList));
            }
        }

        private ObservableCollection<StudentSubjectViewModel> availableSubjectList;
        public ObservableCollection<StudentSubjectViewModel> AvailableSubjectList
        {
            get
            {
                // Builds a new collection on every read. For example, if the backing list holds
                // items with Term 1, 1 and 2 and SelectedTerm.term_id is 1, the result holds the
                // first two. The items are the same objects, so IsChecked changes stick, while
                // adding to or removing from the returned collection changes nothing.
                return new ObservableCollection<StudentSubjectViewModel>(availableSubjectList.Where(s => s.Term == SelectedTerm.term_id).ToList());
            }
            set
            {
                // This compares against the backing field, which stores the full, unfiltered
                // list. Nothing that reads the getter may run before the field and SelectedTerm
                // are non-null.
                if (Equals(availableSubjectList, value))
                {
                    return;
                }

                availableSubjectList = value;
                RaisePropertyChanged(nameof(AvailableSubjectList));
            }
        }

        private int _studingYear;
        /// <summary>
        /// The year id sent to GETAVAILABLESUBJECTS. It stays 0 until a year is selected.
        /// </summary>
        public int studingYear
        {
            get
            {
                return _studingYear;
            }
            set
            {
                if (_studingYear == value)
                {
                    return;
                }

                _studingYear = value;
                RaisePropertyChanged(nameof(studingYear));
            }
        }

        private SupportedYear _selectedstudingYear;
        public SupportedYear SelectedstudingYear
        {
            get
            {
                return _selectedstudingYear;
            }
            set
            {
                if (Equals(_selectedstudingYear, value))
                {
                    return;
                }

                _selectedstudingYear = value;
                RaisePropertyChanged(nameof(SelectedstudingYear));
                // A null selection leaves studingYear at its previous value.
                if (value != null)
                {
                    studingYear = value.year_id;
                }

            }
        }

        /// <summary>
        /// Six fixed entries with year_id 1 to 6. The constructor's default and InitializeUI look
        /// years up here by id.
        /// </summary>
        private List<SupportedYear> _stageYears = new List<SupportedYear>
        {
            new SupportedYear
            {
                year_id=1,
                display_name="الصف الأول الابتدائى"
            },
                                        new SupportedYear
            {
                year_id=2,
                display_name="الصف الثانى الابتدائى"
            },
                                        new SupportedYear
            {
                year_id=3,
                display_name="الصف الثالث الابتدائى"
            },
                                        new SupportedYear
            {
                year_id=4,
                display_name="الصف الرابع الابتدائى"
            },
                                        new SupportedYear
            {
                year_id=5,
                display_name="الصف الخامس الابتدائى"

            },
                                        new SupportedYear
            {
                year_id=6,
                display_name="الصف السادس الابتدائى"
            }
        };
        public List<SupportedYear> StageYears
        {
            get
            {
                return _stageYears;
            }
            set
            {
                if (Equals(StageYears, value))
                {
                    return;
                }

                _stageYears = value;
                OnPropertyChanged(nameof(StageYears));
            }
        }

        private int _studingTerm;
        /// <summary>
        /// Mirrors SelectedTerm.term_id. The setter also raises AvailableSubjectList, because the
        /// term filter depends on it.
        /// </summary>
        public int StudingTerm
        {
            get
            {
                return _studingTerm;
            }
            set
            {
                if (_studingTerm == value)
                {
                    return;
                }

                _studingTerm = value;
                RaisePropertyChanged(nameof(StudingTerm));
                RaisePropertyChanged(nameof(AvailableSubjectList));
            }
        }

        /// <summary>
        /// Starts as an empty instance, so the filter in AvailableSubjectList has a term to read
        /// even when no online term matches CurrentTerm.
        /// </summary>
        private TermViewModel _selectedTerm = new TermViewModel();
        public TermViewModel SelectedTerm
        {
            get
            {
                return _selectedTerm;
            }
            set
            {
                if (Equals(_selectedTerm, value))
                {
                    return;
                }

                _selectedTerm = value;
                // Raised before IsChecked and StudingTerm change; StudingTerm raises it again if
                // the id differs.
                OnPropertyChanged(nameof(AvailableSubjectList));

                // Only the new term is marked here. Unchecking the others is left to
                // SetSelectedTerm, which calls this setter.
                _selectedTerm.IsChecked = true;
                StudingTerm = value.term_id;
                RaisePropertyChanged(nameof(SelectedTerm));
            }
        }

        private List<TermViewModel> _Terms = new List<TermViewModel>();
        public List<TermViewModel> Terms
        {
            get
            {
                return _Terms;
            }
            set
            {
                if (Equals(Terms, value))
                {
                    return;
                }

                _Terms = value;
                OnPropertyChanged(nameof(Terms));
            }
        }

        #endregion Properties



        #region Constructors
        public TeacherAddingSubjectPageViewModel(INavigationService navigationService
        , IPageDialogService pageDialogService,
        IUserDialogs userDialogs,
        ISettingsService settingsService,
        ISubjectAddationService subjectService,
        IDialogService dialogService,
        ILoadingPageService lodingPageService,
        ITeacherServices teacherServices,
        ICloudLogService cloudLogService)
        : base(navigationService, pageDialogService, userDialogs, settingsService, dialogService, lodingPageService)
        {
            _subjectService = subjectService;
            _teacherServices = teacherServices;
            _settingsService = settingsService;
            _cloudLogService = cloudLogService;
            // Kept in the inherited CurrentUser.
            CurrentUser = settingsService.GetCurrentUserSetting();
            // Assigned before the term and year setup below, so the filtering getter never sees a
            // null source.
            AvailableSubjectList = new ObservableCollection<StudentSubjectViewModel>();

            CheckSubjectCommand = new Command<StudentSubjectViewModel>((subject) =>
            {
                SetSelectedSubject(subject);
            });



            SelectedIndexChangedCommand = new Command<SupportedYear>((supportYear) =>
            {
                SelectedIndexChanged(supportYear);
            });
            AddNewSubjectsCommand = new DelegateCommand(async () =>
            {
                await EditSubjectFlow();
            }).ObservesCanExecute(() => CanNavigate);

            SelectTermCommand = new Command<TermViewModel>((term) =>
            {
                SetSelectedTerm(term);
            });

            // One TermViewModel per online term; only the term whose id equals CurrentTerm starts
            // checked.
            Terms = OnlineTerms.Select(t =>
                    new TermViewModel()
                    {
                        display_name = t.TermName,
                        term_id = t.TermId,
                        IsChecked = CurrentTerm == t.TermId


                    }
                ).ToList();

            // If no term matches CurrentTerm, null is passed: every term gets unchecked and
            // SelectedTerm keeps its empty default.
            SetSelectedTerm(Terms.Where(t => t.term_id == CurrentTerm).FirstOrDefault());

            AccountSettingCommand = new DelegateCommand(async () =>
            {
                await NavigationService.NavigateAsync("AccountSettingPage");
            });
            // A default error object; it is replaced only when a save fails.
            ValidationError = new ValidationErrorViewModel();





            // Set Defaults
            if (!string.IsNullOrEmpty(SettingsService.YearIdSetting))
            {
                // A saved id outside 1 to 6 gives null here, so the setter returns early and
                // studingYear stays 0.
                SelectedstudingYear = StageYears.Where(a => a.year_id == Convert.ToInt32(SettingsService.YearIdSetting)).FirstOrDefault();

            }
            else
            {
                SelectedstudingYear = StageYears.FirstOrDefault();
            }

        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Joins the ids of all checked subjects in the selected term with ';' (for example "A;C")
        /// and sends them with the user id. Unlike AddOrEditSubjects, it does not look at
        /// AddedBefore.
        /// </summary>
        private async Task AddSubject()
        {
            CancellationTokenSource token = new CancellationTokenSource();
            var subjectIds = string.Join(";", AvailableSubjectList.Where(av => av.IsChecked).Select(av => av.SubjectId)).ToString();
            var addedSubjects = await _subjectService.AddTeacherSubject
            (SettingsService.UserIdSetting, subjectIds, token.Token);
            if (addedSubjects.ErrorCode == 0)
            {
                await DialogService.DisplayAlertAsync("احسنت",
                           "تم الاضافة بنجاح", "حسنا");
                // A leading '/' makes this an absolute Prism URI, which replaces the navigation
                // stack.
                await NavigationService.NavigateAsync("/TeacherHomeTabPage/ViewSubjectsPage");
            }

            // Checked separately from the success branch; the two conditions never both hold.
            if (addedSubjects.ErrorCode != 0)
            {
                ValidationError = new ValidationErrorViewModel(addedSubjects.ErrorCode, addedSubjects.ErrorMessage, true);
                await DialogService.DisplayAlertAsync("خطا في الاضافة",
                             ValidationError.ErrorMessage, "حسنا");
            }
        }

        /// <summary>
        /// async void because it runs from a command handler. Only the argument's nullness matters:
        /// the fetch uses studingYear, which the SelectedstudingYear setter keeps in step.
        /// </summary>
        private async void SelectedIndexChanged(SupportedYear supportYear)
        {
            if (supportYear == null)
            {
                return;
            }
            await RunSafe(InitializeStart());
        }

        /// <summary>
        /// Walks every term and keeps exactly one checked. For example, with terms 1, 2 and 3 and
        /// term 2 passed in, 1 and 3 are unchecked and 2 becomes SelectedTerm and StudingTerm.
        /// </summary>
        private void SetSelectedTerm(TermViewModel _term)
        {
            foreach (var term in Terms)
                if (_term == term)
                {
                    term.IsChecked = true;
                    SelectedTerm = _term;
                    StudingTerm = term.term_id;

                }
                else
                    term.IsChecked = false;

        }

        private void SetSelectedSubject(StudentSubjectViewModel subject)
        {
            // Subjects flagged UnChanged cannot be toggled. In this file only GetSubjects sets
            // that flag.
            if (subject.UnChanged)
            {
                return;
            }
            subject.IsChecked = !subject.IsChecked;

            // Counts only the selected term's subjects, because the getter filters by term.
            if (AvailableSubjectList.Where(a => a.IsChecked).Count() > 0)
            {
                ISSelectedSubjects = true;
            }
            else
            {
                ISSelectedSubjects = false;
            }

        }

        /// <summary>
        /// Runs the save and reports its result. A non-zero ErrorCode is wrapped in a
        /// ValidationErrorViewModel whose message the alert shows.
        /// </summary>
        private async Task EditSubjectFlow()
        {
            try
            {
                await RunSafe(AddOrEditSubjects());

                // A null Subject_Response means no call has returned a response yet, so no message is shown.
                if (Subject_Response == null)
                    return;
                if (Subject_Response.ErrorCode == 0)
                {
                    await DialogService.DisplayAlertAsync("احسنت",
                               "تم الاضافة بنجاح", "حسنا");

                }

                if (Subject_Response.ErrorCode != 0)
                {
                    ValidationError = new ValidationErrorViewModel(Subject_Response.ErrorCode, Subject_Response.ErrorMessage, true);
                    await DialogService.DisplayAlertAsync("خطا في الاضافة",
                                 ValidationError.ErrorMessage, "حسنا");
                }
            }
            catch (Exception ex)
            {
                // Context sent with the exception so the log entry identifies the screen and the
                // user.
                var properties = new Dictionary<string, string>
                    {
                        { "failed to call Subject Addation",
                             "SubjectAddationViewModel" },
                        { "User Id : ",_settingsService.UserIdSetting },
                              { "User Name : ",_settingsService.UserNameSetting }
                    };
                _cloudLogService.LogError(ex, properties);
            }
        }

        /// <summary>
        /// Compares each subject of the selected term with its AddedBefore flag. For example, A
        /// (checked, new), B (unchecked, added before) and C (checked, added before) give added "A"
        /// and removed "B"; C is unchanged and left out. Several ids are joined with ';'.
        /// </summary>
        private async Task AddOrEditSubjects()
        {
            // The source is local and never cancelled, so the call runs until it returns or fails.
            CancellationTokenSource token = new CancellationTokenSource();
            var subjectIds = string.Join(";", AvailableSubjectList.Where(av => av.IsChecked && !av.AddedBefore).Select(av => av.SubjectId)).ToString();
            var removedSubjects = string.Join(";", AvailableSubjectList.Where(av => !av.IsChecked && av.AddedBefore).Select(av => av.SubjectId)).ToString();
            var Response = await _teacherServices.EditTeacherSubjects
            (subjectIds, removedSubjects, token.Token);
            if (Response == null)
            {

                return;
            }
            // Subject_Response holds the latest non-null response, whether it succeeded or failed.
            Subject_Response = Response;



        }

        /// <summary>
        /// Reloads the subjects for studingYear, then sets IsChecked and UnChanged from
        /// TeacherSubject and AddedSubjectsList.
        /// </summary>
        private async Task GetSubjects()
        {
            CancellationTokenSource token = new CancellationTokenSource();
            var Subjects = await _subjectService.GETAVAILABLESUBJECTS(studingYear.ToString(), token.Token);
            // Mapster copies each returned subject into a StudentSubjectViewModel by matching
            // member names.
            AvailableSubjectList = new ObservableCollection<StudentSubjectViewModel>(Subjects.ListSubject.Adapt<IEnumerable<StudentSubjectViewModel>>());

            availableSubjectList.ForEach(av =>
            {
                // Compares ids after ToLower, so "Math1" and "math1" match.
                av.IsChecked = TeacherSubject.Any(st => st.SubjectId.ToLower() == av.SubjectId.ToLower());
            });
            availableSubjectList.ForEach(av =>
            {
                av.UnChanged = TeacherSubject.Any(st => st.SubjectId.ToLower() == av.SubjectId.ToLower());
            });
            // This pass reads the filtered getter, so only the selected term's subjects are
            // touched, and it compares ids with exact case.
            foreach (var available in AvailableSubjectList)
            {
                foreach (var added in AddedSubjectsList)
                {
                    if (available.SubjectId == added.SubjectId)
                    {
                        available.IsChecked = true;
                        available.UnChanged = true;
                    }
                }
            }
        }

        /// <summary>
        /// Reads the subjects passed in by the calling page. InitializeUI and GetSubjects depend on
        /// this list, so it must be set before a year is chosen.
        /// </summary>
        public override void Initialize(INavigationParameters parameters)
        {
            var subjectsFromViewSubjectPage = parameters.GetValue<ObservableCollection<Subject>>("SubjectsFromViewSubjectPage");

            AddedSubjectsList = subjectsFromViewSubjectPage;
        }
        private async Task InitializeStart()
        {
            await FetchAvailableSubject();
            // Counts only the selected term's subjects. If that term has none, InitializeUI is
            // skipped and no AddedBefore flags are set.
            if (AvailableSubjectList.Count > 0)
            {
                InitializeUI();
            }
        }


        private async Task FetchAvailableSubject()
        {
            CancellationTokenSource token = new CancellationTokenSource();
            var Subjects = await _subjectService.GETAVAILABLESUBJECTS(studingYear.ToString(), token.Token);
            // On a non-zero error code the previous list is kept.
            if (Subjects.Error.ErrorCode == 0)
            {
                AvailableSubjectList = new ObservableCollection<StudentSubjectViewModel>(Subjects.ListSubject.
                      Adapt<IEnumerable<StudentSubjectViewModel>>());
            }

        }

        private async Task FetchUserSubjectData()
        {
            CancellationTokenSource token = new CancellationTokenSource();
            var result = await _teacherServices.GetSubjectsList(token.Token);

            if (result.Count > 0)
            {
                OnlineUserSubject = result;
            }

        }

        /// <summary>
        /// Copies the subjects the teacher already had into TeacherSubject, then flags matching
        /// available subjects (compared ignoring case) as checked and AddedBefore;
        /// AddOrEditSubjects uses these flags to tell additions from removals.
        /// </summary>
        private void InitializeUI()
        {

            if (AddedSubjectsList == null)
                return;

            foreach (var subject in AddedSubjectsList)
            {
                TeacherSubject.Add(new StudentSubjectViewModel
                {
                    SubjectName = subject.SubjectName,
                    SubjectId = subject.SubjectId,
                    CoverImage = subject.IconOfList
                });
            }
            // Works on the full backing list, so subjects of every term are flagged, not only
            // those of the selected term.
            availableSubjectList.ForEach(av =>
            {
                av.IsChecked = AddedSubjectsList.Any(st => st.SubjectId.ToLower() == av.SubjectId.ToLower());
            });

            availableSubjectList.ForEach(av =>
            {
                av.AddedBefore = AddedSubjectsList.Any(st => st.SubjectId.ToLower() == av.SubjectId.ToLower());
            });
            // Re-selects the year matching studingYear. When it is the same object already
            // selected, the setter returns early.
            SelectedstudingYear = StageYears.Where(s => s.year_id == studingYear).FirstOrDefault();

        }
        #endregion Methods




        #region Variables

        private ICommand _selectTermCommand;
        private DelegateCommand _accountSettingCommand;
        private ICommand _checkSubjectCommand;
        private DelegateCommand _addNewSubjectsCommand;
        private ICommand _availableSubjectApiCommand;
        private ICommand _selectedIndexChangedCommand;
        /// <summary>
        /// Latest non-null reply from EditTeacherSubjects; EditSubjectFlow reads it after each save
        /// to pick the alert.
        /// </summary>
        private BaseDTO Subject_Response;

        #endregion Variables
    }
}
