/*
 * Fetches a student's learning activity timeline and turns each activity into a row model laid out
 * in alternating columns. OnAppearing closes open popups and, by RoleIdSetting, starts
 * GetTimelineReport for the current child ("2") or the current user ("1"); other roles load
 * nothing. GetTimelineReport clears Activities and adds one ProgressTimelineUI per returned
 * activity, using the view model's column and alignment properties as per-item working values that
 * are copied into each row.
 */
using Prism.Navigation;
using Prism.Services;
using Acr.UserDialogs;
using System;
using System.Threading.Tasks;
using Evvotix.Services.Interfaces;
using System.Collections.ObjectModel;
using Evvotix.Services.Interfaces.Student;
using Evvotix.DTO;
using Xamarin.Forms;
using System.Globalization;
using Prism.Services.Dialogs;
using System.Threading;
using Evvotix.Services.Interfaces.Teacher;
using Rg.Plugins.Popup.Services;
using Sharpnado.Tasks;

namespace Evvotix.ViewModels.Report
{
    public class StudentProgressTimelinePageViewModel : ReportPageViewModelBase
    {
        private readonly IStudentTimelineService _studentTimelineService;
        /// <summary>
        /// This and the next three properties are overwritten for every activity, so after a load
        /// they hold the last activity's layout.
        /// </summary>
        private int _ColmunPosition;
        public int ColmunPosition
        {
            get => _ColmunPosition;
            set
            {
                if (_ColmunPosition == value)
                    return;
                _ColmunPosition = value;
                OnPropertyChanged();
            }
        }

        private int _DateColmunPosition;
        public int DateColmunPosition
        {
            get => _DateColmunPosition;
            set
            {
                if (_DateColmunPosition == value)
                    return;
                _DateColmunPosition = value;
                OnPropertyChanged();
            }
        }
        private LayoutOptions _ColumnAlignment;
        public LayoutOptions ColumnAlignment
        {
            get => _ColumnAlignment;
            set
            {
                if (_ColumnAlignment.Equals(value))
                    return;
                _ColumnAlignment = value;
                OnPropertyChanged();
            }
        }

        private TextAlignment _LabelColumnAlignment;
        public TextAlignment LabelColumnAlignment
        {
            get => _LabelColumnAlignment;
            set
            {
                if (_LabelColumnAlignment == value)
                    return;
                _LabelColumnAlignment = value;
                OnPropertyChanged();
            }
        }


        /// <summary>
        /// Row model for one activity, carrying its text fields and the grid placement computed in
        /// GetTimelineReport.
        /// </summary>
        public class ProgressTimelineUI
        {
            public string LOName { get; set; }
            public string LessonName { get; set; }
            public string UnitName { get; set; }
            public string SubjectName { get; set; }
            private string _ActivityDate;
            public string ActivityDate
            {
                // The getter builds its text from ActivityDateTime, not from the assigned value:
                // the day number, a line break, then the month name, both formatted with the ar-EG
                // culture.
                get => ActivityDateTime.ToString("dd", new CultureInfo("ar-EG")) + Environment.NewLine + ActivityDateTime.ToString("MMMM", new CultureInfo("ar-EG"));
                set => _ActivityDate = value;
            }
            public string ActivityTime { get; set; }
            public DateTime ActivityDateTime { get; set; }
            public string ActivityIcon { get; set; }
            public int LearningDuration { get; set; }
            public int GridRowPosition { get; set; }
            public int GridColumnPosition { get; set; }
            public LayoutOptions ColumnAlignment { get; set; }
            public TextAlignment LabelColumnAlignment { get; set; }
            public int DateColmunPosition { get; set; }
        }


        private ObservableCollection<ProgressTimelineUI> _Activities = new ObservableCollection<ProgressTimelineUI>();
        public ObservableCollection<ProgressTimelineUI> Activities
        {
            get => _Activities;
            set
            {
                if (_Activities == value)
                    return;
                SetProperty(ref _Activities, value);
            }
        }

        public StudentProgressTimelinePageViewModel(INavigationService navigationService, IPageDialogService pageDialogService, IUserDialogs userDialogs, ISettingsService settingsService, IStudentTimelineService studentTimelineService, IDialogService dialogService, ILoadingPageService lodingPageService) : base(navigationService, pageDialogService, userDialogs, settingsService, dialogService, lodingPageService)
        {
            _studentTimelineService = studentTimelineService;
        }

        /// <summary>
        /// Loads the timeline for UserId; if the error code is non-zero or Activities is null, the
        /// existing rows stay as they were.
        /// </summary>
        async Task GetTimelineReport(string UserId)
        {

            CancellationTokenSource cts1 = new CancellationTokenSource();
            var response = await _studentTimelineService.GetStudentTimelineService(UserId, cts1.Token);
            

            if (response.Error.ErrorCode == 0 && response.Activities != null)
            {
                // The existing collection is cleared first, so each appearance of the page
                // shows the report once.
                Activities.Clear();
                foreach (var item in response.Activities)
                {
                    // Even positions place the activity in column 0 with its date in column 2, odd
                    // positions swap them, so indexes 0, 1, 2 get columns 0, 2, 0. The position is
                    // IndexOf, the first entry equal to item, and the label alignment is End in
                    // both branches.
                    if (response.Activities.IndexOf(item) % 2 == 0)
                    {
                        ColmunPosition = 0;
                        ColumnAlignment = LayoutOptions.End;
                        LabelColumnAlignment = TextAlignment.End;
                        DateColmunPosition = 2;
                    }
                    else
                    {
                        ColmunPosition = 2;
                        ColumnAlignment = LayoutOptions.Start;
                        LabelColumnAlignment = TextAlignment.End;
                        DateColmunPosition = 0;
                    }
                    Activities.Add(new ProgressTimelineUI
                    {
                        ActivityDate = item.ActivityDate,
                        ActivityTime = item.ActivityTime,
                        ActivityIcon = item.ActivityIcon,
                        ActivityDateTime = item.ActivityDateTime,
                        LearningDuration = item.LearningDuration,
                        LessonName = item.LessonName,
                        LOName = item.LOName,
                        SubjectName = item.SubjectName,
                        UnitName = item.UnitName,
                        GridColumnPosition = ColmunPosition,
                        ColumnAlignment = ColumnAlignment,
                        LabelColumnAlignment = LabelColumnAlignment,
                        DateColmunPosition = DateColmunPosition

                    });


                }
            }

        }
        #region overrides
        /// <summary>
        /// Popups are closed without waiting, and the report load is handed to TaskMonitor, so
        /// base.OnAppearing runs before data arrives and the catch sees only exceptions raised
        /// before that hand-off.
        /// </summary>
        public override void OnAppearing()
        {
            try
            {
                if (PopupNavigation.Instance.PopupStack.Count > 0)
                {
                    PopupNavigation.Instance.PopAllAsync(true);
                }
                if (SettingsService.RoleIdSetting == "2")
                    TaskMonitor.Create(GetTimelineReport(CurrentChildUser.UserId));
                if (SettingsService.RoleIdSetting == "1")
                    TaskMonitor.Create(GetTimelineReport(CurrentUser.UserId));
            }
            catch (Exception ex)
            {

            }

            base.OnAppearing();

        }
        /// <summary>
        /// Left empty: navigation parameters are not read, and loading happens in OnAppearing.
        /// </summary>
        public override void Initialize(INavigationParameters parameters)
        {

        }

        /// <summary>
        /// Removes only the topmost popup and does not wait for it to close.
        /// </summary>
        public override void OnDisappearing()
        {
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                PopupNavigation.Instance.PopAsync(true);
            }
        }
        #endregion
    }
}
