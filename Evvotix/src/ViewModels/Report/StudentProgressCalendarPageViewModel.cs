/*
 * Builds a 28-day activity calendar for a student progress report and offers navigation to the
 * sibling report pages. OnAppearing starts LoadData, which closes any open popups, picks the
 * active child's id or the user's own id by role, and passes it to GetCalendarActivities. That
 * method fetches the report, fills the three summary strings, creates one
 * StudentProgressCalendarUIModel per day, then marks active days and today by changing cell colors
 * and IsActive. The navigation commands share the CanNavigate flag, which NavigateTo clears while
 * a navigation is running.
 */
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Sharpnado.Tasks;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Student;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Acr.UserDialogs;
using System.Threading.Tasks;
using System.Threading;
using Evvotix.DTO;
using Rg.Plugins.Popup.Services;
using System.Collections.ObjectModel;
using System.Globalization;

namespace Evvotix.ViewModels.Report
{
    public class StudentProgressCalendarPageViewModel : ReportPageViewModelBase
    {
        #region 'Command'
        /// <summary>
        /// Supplies the report that GetCalendarActivities reads: start date, activity dates and
        /// longest learning duration with its date.
        /// </summary>
        private readonly IStudenProgressReportService _studentProgressCalender;

        private DelegateCommand _TimeLineCommand;
        public DelegateCommand TimeLineCommand
        {
            get => _TimeLineCommand;
            set
            {
                if (_TimeLineCommand == value)
                    return;
                _TimeLineCommand = value;
                OnPropertyChanged();
            }
        }

        private DelegateCommand _CalenderCommand;
        public DelegateCommand CalenderCommand
        {
            get => _CalenderCommand;
            set
            {
                if (_CalenderCommand == value)
                    return;
                _CalenderCommand = value;
                OnPropertyChanged();
            }
        }

        private DelegateCommand _LessonsCommand;
        public DelegateCommand LessonsCommand
        {
            get => _LessonsCommand;
            set
            {
                if (_LessonsCommand == value)
                    return;
                _LessonsCommand = value;
                OnPropertyChanged();
            }
        }

        private DelegateCommand _SubjectsCommand;
        public DelegateCommand SubjectsCommand
        {
            get => _SubjectsCommand;
            set
            {
                if (_SubjectsCommand == value)
                    return;
                _SubjectsCommand = value;
                OnPropertyChanged();
            }
        }

        private DateTime _EndDate;
        public DateTime EndDate
        {
            get => _EndDate;
            set
            {
                if (_EndDate == value)
                    return;
                _EndDate = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Counter copied into each cell's DateIndex and advanced once per cell in
        /// GetCalendarActivities.
        /// </summary>
        private int DayIndex;
        private string _LastDayActive;
        public string LastDayActive
        {
            get => _LastDayActive;
            set => SetProperty(ref _LastDayActive, value);
        }
        private string _MaxDurationActive;
        public string MaxDurationActive
        {
            get => _MaxDurationActive;
            set => SetProperty(ref _MaxDurationActive, value);
        }
        private string _MaxDayActive;
        public string MaxDayActive
        {
            get => _MaxDayActive;
            set => SetProperty(ref _MaxDayActive, value);
        }


        #endregion

        /// <summary>
        /// Consecutive dates from the report's StartDate through EndDate; set to null in Destroy.
        /// </summary>
        List<DateTime> _CalendarDays = new List<DateTime>();
        public List<DateTime> CalendarDays
        {
            get => _CalendarDays;
            set
            {
                if (_CalendarDays == value)
                    return;
                _CalendarDays = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Per-day cells for the calendar view, in the same order as CalendarDays; a new collection
        /// is assigned on each successful load.
        /// </summary>
        private ObservableCollection<StudentProgressCalendarUIModel> _CalendarActivityDays = new ObservableCollection<StudentProgressCalendarUIModel>();
        public ObservableCollection<StudentProgressCalendarUIModel> CalendarActivityDays
        {
            get => _CalendarActivityDays;
            set
            {
                if (_CalendarActivityDays == value)
                    return;
                SetProperty(ref _CalendarActivityDays, value);
            }
        }

        public StudentProgressCalendarPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService, IUserDialogs userDialogs, ISettingsService settingsService, IStudenProgressReportService studentProgressCalender, IDialogService dialogService, ILoadingPageService lodingPageService) : base(navigationService, pageDialogService, userDialogs, settingsService, dialogService, lodingPageService)
        {
            _studentProgressCalender = studentProgressCalender;
            // Each command observes CanNavigate, so while NavigateTo holds it false all of them
            // are disabled, which blocks a second tap during navigation.
            TimeLineCommand = new DelegateCommand(async () => await NavigateTo("StudentProgressTimelinePage")).ObservesCanExecute(() => CanNavigate);
            LessonsCommand = new DelegateCommand(async () => await NavigateTo("SubjectProgressPage")).ObservesCanExecute(() => CanNavigate);
            SubjectsCommand = new DelegateCommand(async () => await NavigateTo("StudentSubjectProgressReportPage")).ObservesCanExecute(() => CanNavigate);
        }


        /// <summary>
        /// Disables the commands, navigates to the URI NavigationPage/../pagename when
        /// RoleIdSetting is "1" to "4", and re-enables them; for any other role no navigation
        /// happens.
        /// </summary>
        private async Task NavigateTo(string pagename)
        {
            CanNavigate = false;
            switch (SettingsService.RoleIdSetting)
            {
                case "1":
                    await  NavigationService.NavigateAsync($"NavigationPage/../{pagename}");
                    CanNavigate = true;
                    break;
                case "2":
                    await NavigationService.NavigateAsync($"NavigationPage/../{pagename}");
                    CanNavigate = true;
                    break;
                case "3":
                    await  NavigationService.NavigateAsync($"NavigationPage/../{pagename}");
                    CanNavigate = true;
                    break;
                case "4":
                    await NavigationService.NavigateAsync($"NavigationPage/../{pagename}");
                    CanNavigate = true;
                    break;
            }
            // Runs after the switch for every role, so an unmatched role still leaves the commands
            // enabled.
            CanNavigate = true;


        }

        /// <summary>
        /// Loads the report for UserId and rebuilds the calendar; when ErrorCode is non-zero
        /// nothing on the page changes.
        /// </summary>
        private async Task GetCalendarActivities(string UserId)
        {



            // Used only to hand a token to the service call.
            CancellationTokenSource cts1 = new CancellationTokenSource();

            var response = await _studentProgressCalender.GetStudentProgressReportService(UserId, cts1.Token);



            if (response.Error.ErrorCode == 0)
            {
                // The summary strings are set before the activity count is checked; with no
                // activity dates LastOrDefault yields DateTime's default value, and the else
                // branch below blanks all three strings.
                LastDayActive = "آخر يوم لاستخدام التطبيق " + response.ActivityDates.LastOrDefault().ToString("dd MMMM yyyy", new CultureInfo("ar-AE"));
                MaxDayActive = "يوم " + response.MaxLearningDurationDate.ToString("dd MMMM yyyy", new CultureInfo("ar-AE"));
                var t = TimeSpan.FromSeconds(response.MaxLearningDuration);
                // TotalHours is truncated instead of using Hours, so durations past a day keep
                // counting: 90061 seconds is TimeSpan 1.01:01:01 and formats as 25:01:01.
                string MaxDuration = string.Format("{0:00}:{1:00}:{2:00}", (int)t.TotalHours, t.Minutes, t.Seconds);
                MaxDurationActive = "أطول مدة " + MaxDuration;
                // The window spans 28 days, both ends included: with StartDate 1 March, EndDate is
                // 28 March and the range below yields 1 + 27 = 28 dates.
                this.EndDate = response.StartDate.AddDays(27);
                CalendarDays = Enumerable.Range(0, 1 + EndDate.Subtract(response.StartDate).Days)
                             .Select(offset => response.StartDate.AddDays(offset))
                             .ToList();

                // Assigning a new collection raises the change through the setter and discards
                // cells from an earlier load.
                CalendarActivityDays = new ObservableCollection<StudentProgressCalendarUIModel>();
                foreach (var item in CalendarDays)
                {
                    // Each cell keeps only the two-digit day of the month as text; the later
                    // matching of activity dates and of today relies on this string.
                    CalendarActivityDays.Add(new StudentProgressCalendarUIModel { DateIndex = DayIndex, DateValue = item.ToString("dd") });
                    DayIndex++;
                }
                if (response.ActivityDates.Count > 0)
                {

                    foreach (var item in response.ActivityDates)
                    {
                        // Matching uses the day-of-month text alone. No month is shorter than 28
                        // days, so each "dd" value occurs at most once in the window; for example
                        // 15 Jan to 11 Feb covers 15–31 and 01–11.
                        foreach (var item1 in CalendarActivityDays.Where(a => a.DateValue == item.ToString("dd")))
                        {
                            item1.Background = Color.FromHex("CAEFE4");
                            item1.IsActive = true;
                        }
                    }

                }
                else
                {
                    LastDayActive = string.Empty;
                    MaxDayActive = string.Empty;
                    MaxDurationActive = string.Empty;

                }

                // Today's cell, found by the same day-of-month match, gets a black border and
                // IsActive even without activity; if today's day number is not in the window
                // nothing changes.
                var cd = CalendarActivityDays.Where(a => a.DateValue == DateTime.Now.ToString("dd")).FirstOrDefault();
                if (cd != null)
                {
                    cd.BorderColor = Color.Black;
                    cd.IsActive = true;
                }

            }


        }

        /// <summary>
        /// Closes open popups first, then loads for the active child when RoleIdSetting is "4" or
        /// "2" and for the signed-in user otherwise. Exceptions that reach the catch are discarded,
        /// leaving the previous calendar shown.
        /// </summary>
        async Task LoadData()
        {
            try
            {
                if (PopupNavigation.Instance.PopupStack.Count > 0)
                {
                    await PopupNavigation.Instance.PopAllAsync(true);
                }
                if (SettingsService.RoleIdSetting == "4" || SettingsService.RoleIdSetting == "2")
                {
                    await RunSafe(GetCalendarActivities(SettingsService.ActiveKidIdSetting));
                }
                else
                {
                    await RunSafe(GetCalendarActivities(SettingsService.UserIdSetting));
                }
            }
            catch (Exception ex)
            {

            }
        }
        #region overrides
        public override void OnAppearing()
        {
            // The load is wrapped by TaskMonitor instead of awaited, so OnAppearing returns at
            // once.
            TaskMonitor.Create(RunSafe(LoadData()));
        }

        public override void Destroy()
        {
            // Clears the day list before base cleanup; CalendarActivityDays is left as it is.
            CalendarDays = null;
            base.Destroy();
        }

        /// <summary>
        /// Removes only the topmost popup, whereas LoadData removes all of them.
        /// </summary>
        public override async void OnDisappearing()
        {
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                await PopupNavigation.Instance.PopAsync(true);
            }
        }
        #endregion
    }


    /// <summary>
    /// One calendar cell: its position, day-of-month text, colors and highlight flag. The
    /// constructor sets the default Background and a DarkGray border; GetCalendarActivities changes
    /// Background for activity days and BorderColor for today.
    /// </summary>
    public class StudentProgressCalendarUIModel : Prism.Mvvm.BindableBase
    {


        private int _DateIndex;
        public int DateIndex
        {
            get => _DateIndex;
            set
            {
                if (_DateIndex == value)
                    return;
                _DateIndex = value;
                OnPropertyChanged();
            }
        }


        private string _DateValue;
        public string DateValue
        {
            get => _DateValue;
            set => SetProperty(ref _DateValue, value);
        }

        public StudentProgressCalendarUIModel()
        {
            _Background = Color.FromHex("F4F4F4");
            _BorderColor = Color.DarkGray;
        }

        private Color _Background;
        public Color Background
        {
            get => _Background;
            set
            {
                if (_Background == value)
                    return;
                _Background = value;
                OnPropertyChanged();
            }
        }
        private Color _BorderColor;
        public Color BorderColor
        {
            get => _BorderColor;
            set
            {
                if (_BorderColor == value)
                    return;
                _BorderColor = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Set for days with activity and for today; the two cases differ in which color is
        /// changed.
        /// </summary>
        private bool _IsActive;
        public bool IsActive
        {
            get => _IsActive;
            set
            {
                if (_IsActive == value)
                    return;
                _IsActive = value;
                OnPropertyChanged();
            }
        }


    }
}
