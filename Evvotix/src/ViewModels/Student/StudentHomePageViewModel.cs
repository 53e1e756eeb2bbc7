/*
 * Drives the student's home screen. Each load fetches all of the student's subjects and recent
 * lessons into private lists. ShowTermSubjects then filters the subjects by the term selected in
 * Terms, and runs again on every ChangeTermEvent without a new request. The navigating commands
 * share CanNavigate: each clears it while its page opens and restores it in a finally block, so
 * ObservesCanExecute disables repeat taps meanwhile. The Joy School part opens a popup form bound
 * to this view model, creates the account, and may go on to the subscription form.
 */
using Acr.UserDialogs;
using Evvotix.DTO;
using Evvotix.DTO.JoySchool;
using Evvotix.EventAggregator;
using Evvotix.Helpers;
using Evvotix.Models;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.JoySchool;
using Evvotix.Services.Interfaces.Student;
using Evvotix.Services.Interfaces.UserProfile;
using Evvotix.ViewModels.JoySchool;
using Evvotix.Views.PopUps;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Evvotix.ViewModels.Student
{
    /// <summary>
    /// The student's home: the chosen subjects of the selected term, the lessons worked on last,
    /// and the way to the subject index, the subject choice, the prizes, the reports menu, Joy
    /// School, the account and log out.
    /// </summary>
    public class StudentHomePageViewModel : ViewModelBase
    {
        private readonly IStudentHomeService _studentHomeService;
        private readonly IUserProfileService _userProfileService;
        private readonly IJoySchoolService _joySchoolService;
        /// <summary>
        /// Holds every subject the server returned, across all terms. Subjects shows only the
        /// selected term's share of it.
        /// </summary>
        private List<Subject> _allSubjects = new List<Subject>();
        /// <summary>
        /// Holds the recent lessons as received. OpenRecentLesson looks up the tapped row here to
        /// pass the full model on.
        /// </summary>
        private List<Recentlesson> _recentLessons = new List<Recentlesson>();
        /// <summary>
        /// Stays false until the first load completes.
        /// </summary>
        private bool _loaded;

        public StudentHomePageViewModel(INavigationService navigationService,
            IPageDialogService pageDialogService,
            IUserDialogs userDialogs,
            ISettingsService settingsService,
            IDialogService dialogService,
            ILoadingPageService loadingPageService,
            IStudentHomeService studentHomeService,
            IUserProfileService userProfileService,
            IJoySchoolService joySchoolService,
            IEventAggregator ea)
            : base(navigationService, pageDialogService, userDialogs, settingsService, dialogService, loadingPageService)
        {
            _studentHomeService = studentHomeService;
            _userProfileService = userProfileService;
            _joySchoolService = joySchoolService;

            // The aggregator lets the term selection publish ChangeTermEvent. The list starts from
            // OnlineTerms with CurrentTerm selected.
            Terms = new TermsViewModel(ea);
            Terms.InitializeList(OnlineTerms, CurrentTerm);
            // The term radio buttons set Terms.Selection, which publishes the change.
            ea.GetEvent<ChangeTermEvent>().Subscribe(_ => ShowTermSubjects());

            // Every command that navigates observes CanNavigate, which the helpers below clear for
            // the length of a navigation.
            AddSubjectCommand = new DelegateCommand(async () => await AddSubject()).ObservesCanExecute(() => CanNavigate);
            // Pushes the reports side menu as a popup. This command does not observe CanNavigate.
            StatisticsCommand = new DelegateCommand(async () => await PopupNavigation.Instance.PushAsync(new SideMenuPopUpPage()));
            AccountSettingCommand = new DelegateCommand(async () => await NavigateOnce("AccountSettingFormPage", null)).ObservesCanExecute(() => CanNavigate);
            PrizeCommand = new DelegateCommand(async () => await NavigateOnce("PrizesPage", null)).ObservesCanExecute(() => CanNavigate);
            LogoutCommand = new DelegateCommand(async () => await Logout()).ObservesCanExecute(() => CanNavigate);
            SelectedSubjectCommand = new DelegateCommand<Subject>(async subject => await OpenSubject(subject)).ObservesCanExecute(() => CanNavigate);
            RecentLessonCommand = new DelegateCommand<RecentLessonsUI>(async lesson => await OpenRecentLesson(lesson)).ObservesCanExecute(() => CanNavigate);
            // Runs the same load as OnAppearing, through RunSafe.
            RefreshCommand = new DelegateCommand(async () => await RunSafe(LoadData()));
            JoySchoolCommand = new DelegateCommand(async () => await OpenJoySchool()).ObservesCanExecute(() => CanNavigate);
            // The command parameter is the product name, which is passed on to the subscription
            // form.
            SubscribeNavigatingCommand = new DelegateCommand<string>(async product => await CreateJoySchoolAccount(product)).ObservesCanExecute(() => CanNavigate);
            ClosePopupCommand = new DelegateCommand(async () => await ClosePopup());
        }

        #region Properties

        private User _currentuserprofile;
        /// <summary>
        /// Set in Initialize. LoadData, Logout and the Joy School calls read the user id from it.
        /// </summary>
        public User Currentuserprofile
        {
            get => _currentuserprofile;
            set => SetProperty(ref _currentuserprofile, value);
        }

        private TermsViewModel _terms;
        public TermsViewModel Terms
        {
            get => _terms;
            set => SetProperty(ref _terms, value);
        }

        private ObservableCollection<Subject> _subjects = new ObservableCollection<Subject>();
        /// <summary>
        /// The chosen subjects of the selected term.
        /// </summary>
        public ObservableCollection<Subject> Subjects
        {
            get => _subjects;
            set => SetProperty(ref _subjects, value);
        }

        private ObservableCollection<RecentLessonsUI> _recentLessonsList = new ObservableCollection<RecentLessonsUI>();
        public ObservableCollection<RecentLessonsUI> RecentLessonsList
        {
            get => _recentLessonsList;
            set => SetProperty(ref _recentLessonsList, value);
        }

        private bool _isFull;
        /// <summary>
        /// The student has chosen subjects (of any term); IsEmpty shows the way to choose them.
        /// </summary>
        public bool IsFull
        {
            get => _isFull;
            set
            {
                // IsEmpty is computed, so its change is raised by hand whenever IsFull actually
                // changes.
                if (SetProperty(ref _isFull, value))
                    RaisePropertyChanged(nameof(IsEmpty));
            }
        }

        /// <summary>
        /// Stays false before the first load, so the empty state is not shown while data is still
        /// on its way.
        /// </summary>
        public bool IsEmpty => _loaded && !IsFull;

        public DelegateCommand AddSubjectCommand { get; }
        public DelegateCommand StatisticsCommand { get; }
        public DelegateCommand AccountSettingCommand { get; }
        public DelegateCommand PrizeCommand { get; }
        public DelegateCommand LogoutCommand { get; }
        public DelegateCommand<Subject> SelectedSubjectCommand { get; }
        public DelegateCommand<RecentLessonsUI> RecentLessonCommand { get; }

        private JoySchoolViewModel _joySchoolAccount = new JoySchoolViewModel();
        /// <summary>
        /// The Joy School account form of the JoySchoolInputForm popup.
        /// </summary>
        public JoySchoolViewModel JoySchoolAccount
        {
            get => _joySchoolAccount;
            set => SetProperty(ref _joySchoolAccount, value);
        }

        private bool _joyAccountAvailabilty = true;
        /// <summary>
        /// The form can be filled in: there is no Joy School account yet.
        /// </summary>
        public bool JoyAccountAvailabilty
        {
            get => _joyAccountAvailabilty;
            set => SetProperty(ref _joyAccountAvailabilty, value);
        }

        public DelegateCommand JoySchoolCommand { get; }
        public DelegateCommand<string> SubscribeNavigatingCommand { get; }
        public DelegateCommand ClosePopupCommand { get; }

        #endregion

        #region Lifecycle

        public override void Initialize(INavigationParameters parameters)
        {
            // The base class's CurrentUser is used first, and the user stored in settings only
            // when that is null.
            Currentuserprofile = CurrentUser ?? SettingsService.GetCurrentUserSetting();
        }

        /// <summary>
        /// Loads each time the home shows, so subjects chosen and lessons studied elsewhere appear
        /// on return.
        /// </summary>
        public override async void OnAppearing()
        {
            await RunSafe(LoadData());
        }

        #endregion

        #region Data

        private async Task LoadData()
        {
            // Falls back to the stored user again, so a load still works if Initialize found none.
            // With no user id, nothing loads and the lists keep their previous contents.
            var user = Currentuserprofile ?? SettingsService.GetCurrentUserSetting();
            if (user == null || string.IsNullOrEmpty(user.UserId))
                return;

            // One token is shared by both requests.
            var cts = new CancellationTokenSource();
            // A null subject list becomes empty, so the Count check and the term filter below
            // never see null.
            _allSubjects = await _studentHomeService.GetStudentSubjectList(user.UserId, cts.Token) ?? new List<Subject>();
            var recent = await _studentHomeService.GetStudentHomeService(user.UserId, cts.Token);
            // Recent lessons are used only when the reply and its Error exist, ErrorCode is 0, and
            // the list is present. Any other answer leaves an empty list.
            _recentLessons = recent?.Error?.ErrorCode == 0 && recent.RecentLessons != null ? recent.RecentLessons : new List<Recentlesson>();

            // _loaded is set before IsFull so that the IsEmpty change raised by IsFull already
            // sees it. The explicit raise covers the first load, where IsFull can keep its old
            // value and raise nothing.
            _loaded = true;
            IsFull = _allSubjects.Count > 0;
            RaisePropertyChanged(nameof(IsEmpty));
            // The filter runs only after _allSubjects has been replaced, so the visible subjects
            // come from this load.
            ShowTermSubjects();
            RecentLessonsList = new ObservableCollection<RecentLessonsUI>(_recentLessons.Select(ToRecentLessonUI));
        }

        private void ShowTermSubjects()
        {
            // Builds a new collection every time, and the setter raises the change for the bound
            // list. For example, subjects with terms 1, 1 and 2 and SelectionTerm 2 leave one
            // subject.
            Subjects = new ObservableCollection<Subject>(_allSubjects.Where(s => s.Term == Terms.SelectionTerm));
        }

        /// <summary>
        /// A recent lesson as its row shows it; Progress is a percentage, e.g. 5 of 70 points is 7.1.
        /// </summary>
        private static RecentLessonsUI ToRecentLessonUI(Recentlesson lesson)
        {
            // A lesson worth zero points shows 0 rather than dividing by zero. Otherwise the value
            // is rounded to one decimal and formatted with "0.#": 35 of 70 gives 50 and "50%", and
            // 1 of 3 gives 33.3 and "33.3%".
            double percent = lesson.LessonPoints == 0 ? 0 : Math.Round(lesson.UserPoints * 100d / lesson.LessonPoints, 1);
            return new RecentLessonsUI
            {
                SubjectId = lesson.SubjectId,
                IconOfList = lesson.IconOfList,
                LessonId = lesson.LessonId,
                LessonName = lesson.LessonName,
                UserPoints = lesson.UserPoints,
                LessonPoints = lesson.LessonPoints,
                Progress = percent,
                ProgressPercentage = percent.ToString("0.#", CultureInfo.InvariantCulture) + "%"
            };
        }

        #endregion

        #region Commands

        private async Task AddSubject()
        {
            // Tells the subject choice page that it was opened from the home and which term to
            // preselect, with the term passed as a string.
            var parameters = new NavigationParameters
            {
                { "StudentFromMainPage", true },
                { "SelectedTermFromMainPage", Terms.SelectionTerm.ToString() }
            };
            await NavigateOnce("SubjectAddationPage", parameters);
        }

        private async Task OpenSubject(Subject subject)
        {
            if (subject == null)
                return;
            // Passes the whole Subject under the name of the
            // NavigationKeys.SubjectFromStudentHomePage value.
            var parameters = new NavigationParameters { { NavigationKeys.SubjectFromStudentHomePage.ToString(), subject } };
            await NavigateOnce("SubjectIndexPage", parameters);
        }

        private async Task OpenRecentLesson(RecentLessonsUI item)
        {
            // A tapped row with no matching LessonId in _recentLessons does nothing.
            var lesson = _recentLessons.FirstOrDefault(l => l.LessonId == item?.LessonId);
            if (lesson == null)
                return;
            // The lesson is sent twice: cast to Subject under the subject key, and whole under
            // LessonFromStudentHome.
            var parameters = new NavigationParameters
            {
                { NavigationKeys.SubjectFromStudentHomePage.ToString(), (Subject)lesson },
                { "LessonFromStudentHome", lesson }
            };
            await NavigateOnce("StudentLOActivityPage", parameters);
        }

        private async Task NavigateOnce(string page, INavigationParameters parameters)
        {
            // Disables every command that observes CanNavigate until NavigateAsync returns or
            // throws.
            CanNavigate = false;
            try
            {
                await NavigationService.NavigateAsync(page, parameters);
            }
            finally
            {
                CanNavigate = true;
            }
        }

        /// <summary>
        /// As the parent and teacher homes do: the server forgets the push token, the stored user is
        /// removed, and the landing page starts a new stack.
        /// </summary>
        private async Task Logout()
        {
            // The server call runs first, while Currentuserprofile still holds the id. If that
            // call throws, the stored user stays and no navigation happens, and CanNavigate is
            // still restored.
            CanNavigate = false;
            try
            {
                await _userProfileService.UserLogout(Currentuserprofile?.UserId, new CancellationTokenSource().Token);
                SettingsService.RemoveUserSetting();
                await NavigationService.NavigateAsync("/NavigationPage/LandingPage");
            }
            finally
            {
                CanNavigate = true;
            }
        }

        #endregion

        #region Joy School

        /// <summary>
        /// Opens the Joy School form: the account as the server keeps it (read-only), or an empty
        /// form to create one.
        /// </summary>
        private async Task OpenJoySchool()
        {
            CanNavigate = false;
            try
            {
                string userId = Currentuserprofile?.UserId;
                var account = new JoySchoolViewModel();
                var check = await _joySchoolService.CheckSelahJoyAccount(userId);
                // Only ErrorCode 0 on the check counts as an existing account. A null reply or any
                // other code leaves the form empty and editable.
                bool exists = check?.Error?.ErrorCode == 0;
                if (exists)
                {
                    // Copies the stored fields into the form's values. A null reply leaves each
                    // field null.
                    var stored = await _joySchoolService.GetSelahJoyAccount(userId);
                    account.Email.Value = stored?.Email;
                    account.ParentName.Value = stored?.ParentName;
                    account.Password.Value = stored?.Password;
                    // Hides the confirm button for an account that already exists.
                    account.ShowJoyConfirmButton = false;
                }
                // A fresh form object is assigned before the popup opens, so the popup shows this
                // call's values rather than an earlier form's.
                JoySchoolAccount = account;
                JoyAccountAvailabilty = !exists;
                // The popup is given this view model itself.
                await PopupNavigation.Instance.PushAsync(new JoySchoolInputForm(this));
            }
            finally
            {
                CanNavigate = true;
            }
        }

        /// <summary>
        /// The form's confirm: every field checked first (each shows its own message), then the
        /// account is created; without a Joy School subscription the subscription form follows for
        /// the product named (JoySchool).
        /// </summary>
        private async Task CreateJoySchoolAccount(string product)
        {
            // Validation runs before CanNavigate is touched, so an invalid form leaves the
            // commands enabled and only shows the field messages.
            if (!JoySchoolAccount.IsVaild())
                return;

            CanNavigate = false;
            try
            {
                string userId = Currentuserprofile?.UserId;
                var created = await _joySchoolService.CreateSelahJoyAccount(new JoySchoolAccountDTO
                {
                    UserId = userId,
                    Email = JoySchoolAccount.Email.Value,
                    Password = JoySchoolAccount.Password.Value,
                    ParentName = JoySchoolAccount.ParentName.Value
                });
                // A null reply or any nonzero ErrorCode shows an alert with the server's message,
                // or a fixed fallback when there is none. The popup stays open so the form can be
                // resent.
                if (created == null || created.ErrorCode != 0)
                {
                    await DialogService.DisplayAlertAsync("جوي سكول", created?.ErrorMessage ?? "حدث خطأ .. يرجي المحاولة لاحقاً", "حسناً");
                    return;
                }

                // After a successful create, the form turns read-only and the popup closes before
                // the subscription check.
                JoyAccountAvailabilty = false;
                JoySchoolAccount.ShowJoyConfirmButton = false;
                await ClosePopup();

                var subscription = await _joySchoolService.CheckJoyUserSubscribtion(userId);
                // Anything other than ErrorCode 0, a null reply included, counts as no
                // subscription. In that case the subscription form opens with the grade, user id
                // and product.
                if (subscription?.Error?.ErrorCode != 0)
                {
                    var parameters = new NavigationParameters
                    {
                        { "GradeId", Currentuserprofile.StudingYear },
                        { "UserId", userId },
                        { "PaymentProduct", product }
                    };
                    await NavigationService.NavigateAsync("SubscribtionFormPage", parameters);
                }
            }
            finally
            {
                CanNavigate = true;
            }
        }

        private async Task ClosePopup()
        {
            // Pops only when a popup is open, so closing with nothing shown, or twice, does
            // nothing.
            if (PopupNavigation.Instance.PopupStack.Count > 0)
                await PopupNavigation.Instance.PopAsync();
        }

        #endregion
    }
}
