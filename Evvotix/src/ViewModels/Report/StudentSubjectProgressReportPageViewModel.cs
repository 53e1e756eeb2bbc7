/*
 * Page view model for a student's per-subject progress report. Initialize clears any open popups,
 * then loads the report through RunSafe: for the current child when the role setting is "2", or
 * for the current user when it is "1". Any other role value loads nothing. LoadReportData turns
 * each entry of a successful report into a SubjectProgressReportUI, with progress divided by 100.
 */
using Acr.UserDialogs;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Rg.Plugins.Popup.Services;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Student;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Evvotix.ViewModels.Report
{
    public class StudentSubjectProgressReportPageViewModel : ReportPageViewModelBase
    {
        private readonly IStudenProgressReportService _studenProgressReportService;
        private ObservableCollection<SubjectProgressReportUI> _SubjectsReport = new ObservableCollection<SubjectProgressReportUI>();

        public ObservableCollection<SubjectProgressReportUI> SubjectsReport
        {
            get => _SubjectsReport;
            set
            {
                if (Equals(SubjectsReport, value))
                    return;
                SetProperty(ref _SubjectsReport, value);
            }
        }

        public StudentSubjectProgressReportPageViewModel(INavigationService navigationService
            , IPageDialogService pageDialogService
            , IUserDialogs userDialogs
            , ISettingsService settingsService
            , IStudenProgressReportService studenProgressReportService
            , IDialogService dialogService, ILoadingPageService lodingPageService) : base(navigationService, pageDialogService, userDialogs, settingsService, dialogService, lodingPageService)
        {
            _studenProgressReportService = studenProgressReportService;
        }

        /// <summary>
        /// Exceptions from popup clearing or loading are caught and discarded here, leaving
        /// SubjectsReport as it was.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            try
            {
                if (PopupNavigation.Instance.PopupStack.Count > 0)
                {
                    await PopupNavigation.Instance.PopAllAsync();
                }

                if (SettingsService.RoleIdSetting == "2")
                {
                    await RunSafe(LoadReportData(CurrentChildUser.UserId));
                }
                if (SettingsService.RoleIdSetting == "1")
                {
                    await RunSafe(LoadReportData(CurrentUser.UserId));
                }
            }
            catch (Exception e)
            {

            }
        }

        private async Task LoadReportData(string userid)
        {
            var report = await _studenProgressReportService.GetStudentSubjectProgressReport(userid);

            // A non-zero error code adds nothing. On success, entries are appended to the existing
            // collection without clearing any earlier ones.
            if (report.Error.ErrorCode == 0)
            {
                foreach (var item in report.SubjectProgress)
                {
                    // Progress is divided by 100, so a value of 75 becomes 0.75.
                    SubjectsReport.Add(new SubjectProgressReportUI()
                    {
                        progress = Convert.ToDouble(item.progress) / 100,
                        SubjectRingColor = item.SubjectRingColor,
                        Term = item.Term,
                        SubjectName = item.SubjectName
                    });
                }
            }
        }
        /// <summary>
        /// This pops only the topmost popup, unlike Initialize, which pops them all.
        /// </summary>
        public override async void OnDisappearing()
        {
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                await PopupNavigation.Instance.PopAsync();
            }
        }
    }

    /// <summary>
    /// Display model built by LoadReportData; progress holds the value after division by 100, not
    /// the raw value.
    /// </summary>
    public class SubjectProgressReportUI
    {
        public string SubjectName { get; set; }
        public double progress { get; set; }
        public int Term { get; set; }
        public Color SubjectRingColor { get; set; }
    }
}
