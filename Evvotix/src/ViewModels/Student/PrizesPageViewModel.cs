/*
 * Loads a student's reward summary and exposes it as bindable properties: earned points, total
 * points, a progress fraction and a collection of per-subject prize entries. OnAppearing starts
 * FirstApiCall in the background through RunSafe and a task monitor. FirstApiCall asks the
 * progress report service for the rewards of the user id stored in settings. When the returned
 * error code is zero, it converts the subject progress into list entries and fills the properties.
 */
using System.Collections.ObjectModel;
using Acr.UserDialogs;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Evvotix.Extensions;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Student;
using static Evvotix.ViewModels.PrizesListViewModel;
using ProgressBar = Xamarin.Forms.ProgressBar;

namespace Evvotix.ViewModels.Student
{
    /// <summary>
    /// Shows the student's reward points and per-subject prize progress.
    /// </summary>
    public class PrizesPageViewModel : ViewModelBase
    {
        /// <summary>
        /// Source of the rewards data, assigned once in the constructor and used only by
        /// FirstApiCall.
        /// </summary>
        private readonly IStudenProgressReportService _studenProgressReportService;
        public PrizesPageViewModel
            (INavigationService navigationService, IPageDialogService pageDialogService,
            IUserDialogs pageDialog, ISettingsService settingsService,
            IStudenProgressReportService studenProgressReportService,
            IDialogService dialogService, ILoadingPageService lodingPageService) :
            base(navigationService, pageDialogService,
            pageDialog, settingsService, dialogService, lodingPageService)
        {
            _studenProgressReportService = studenProgressReportService;
        }

        #region ViewModel Definition
        /// <summary>
        /// Held as a double while TotalPoints is an int, so the Progress division is done in
        /// floating point; with two ints, 30 of 120 would give 0 instead of 0.25.
        /// </summary>
        private double studentPoints = 0;
        public double StudentPoints
        {
            get => studentPoints; set
            {
                // An exact comparison: an unchanged value returns early, so no PropertyChanged is
                // raised for it.
                if (studentPoints == value)
                    return;
                studentPoints = value;
                RaisePropertyChanged(nameof(StudentPoints));
            }
        }
        private int totalPoints = 0;
        public int TotalPoints
        {
            get => totalPoints; set
            {
                if (totalPoints == value)
                    return;
                totalPoints = value;
                RaisePropertyChanged(nameof(TotalPoints));
            }
        }
        private double _progress = 0;
        public double Progress
        {
            get => _progress; set
            {
                if (_progress == value)
                    return;
                _progress = value;
                RaisePropertyChanged(nameof(Progress));
            }
        }

        /// <summary>
        /// Starts as an empty collection, so the page has a non-null list to bind to before the
        /// first load finishes.
        /// </summary>
        ObservableCollection<PrizesListViewModel> viewModel = new ObservableCollection<PrizesListViewModel>();
        public ObservableCollection<PrizesListViewModel> ViewModel
        {
            get => viewModel;
            set
            {
                if (Equals(ViewModel, value))
                    return;

                SetProperty(ref viewModel, value);
            }
        }
        #endregion


        private async System.Threading.Tasks.Task FirstApiCall()
        {
            System.Threading.CancellationTokenSource ctsEvent = new System.Threading.CancellationTokenSource();
            // The token source is never cancelled, so this request cannot be cancelled from here.
            var response = await _studenProgressReportService.GetStudentRewards(SettingsService.UserIdSetting, ctsEvent.Token);
            // A null response or error object throws here, outside the try block.
            if (response.Error.ErrorCode == 0)
                try
                {
                    var ViewModelList =
                        response.SubjectProgress.ConvertToPrizesList();
                    // The whole collection is replaced rather than filled item by item, so the
                    // page gets a single ViewModel change notification per load.
                    ViewModel = new ObservableCollection<PrizesListViewModel>(ViewModelList);
                    // Both point properties must be set before Progress, because the Progress line
                    // reads them back.
                    TotalPoints = response.TotalPoints;
                    StudentPoints = response.StudentPoints;
                    // Progress is a 0 to 1 fraction, for example 30 of 120 points gives 0.25; zero
                    // total shows 0 instead of dividing by zero.
                    Progress = TotalPoints == 0 ? 0 : StudentPoints / TotalPoints;
                }
                catch (System.Exception ex)
                {
                }

        }
        /// <summary>
        /// Each call starts a new request, so the rewards are fetched again every time the page
        /// appears.
        /// </summary>
        public override void OnAppearing()
        {
            // Runs without awaiting, so the page shows its zero defaults until the rewards arrive.
            Sharpnado.Tasks.TaskMonitor.Create(RunSafe(FirstApiCall()));
        }
    }
}
