/*
 * Shows the activities of one class with a filter bar by activity type; the class is chosen on the
 * previous page and passed in as "ClassItem". Each appearance fetches the activities, stores them
 * in the backing list and adds a filter entry for every type not yet listed. The ViewModel getter
 * applies the selected filter on every read, so changing FilterSelectedItem only needs a change
 * notice for ViewModel to refresh the list. Tapping an activity opens a quiz or assignment page
 * according to its type id. Returning with an answered flag marks that activity answered in place.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Evvotix.DTO;
using Evvotix.Models;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Student;
using Evvotix.Views.Student;
using Xamarin.CommunityToolkit.ObjectModel;

namespace Evvotix.ViewModels.Student
{
    public class StudentClassActivityPageViewModel : ViewModelBase
    {
        private readonly IStudentClassActivityService _studentClassActivityService;
        public DelegateCommand<ActivityTypeFilterViewModel> SelectedFilterChangedCommand { get; set; }
        public DelegateCommand<Listactivity> SelectedActivityCommand { get; set; }

        /// <summary>
        /// The class being viewed. Initialize sets it from the navigation parameters, and
        /// OnAppearing requires it before any fetch.
        /// </summary>
        private ClassStudent classStudent;

        public ClassStudent ClassStudent
        {
            get => classStudent;
            set
            {
                if (Equals(classStudent, value))
                {
                    return;
                }

                classStudent = value;
                RaisePropertyChanged(nameof(ClassStudent));
            }
        }

        private string _classname;

        public string ClassName
        {
            get => _classname;
            set
            {
                if (string.Equals(_classname, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetProperty(ref _classname, value);
            }
        }

        private string yearName;

        public new string YearName
        {
            get => yearName;
            set
            {
                if (string.Equals(yearName, value, StringComparison.Ordinal))
                {
                    return;
                }

                yearName = value;
                RaisePropertyChanged(nameof(YearName));
            }
        }
        /// <summary>
        /// Unfiltered list from the last fetch. The public ViewModel property returns either this
        /// list or a filtered copy of it.
        /// </summary>
        private ObservableCollection<Listactivity> viewModel;

        public ObservableCollection<Listactivity> ViewModel
        {
            get
            {
                // The first entry in Filters means no filtering and returns the stored list
                // itself. Any other entry builds a new collection on each read, keeping the
                // activities whose ActivityType string equals the entry's.
                if (FilterSelectedItem == Filters[0])
                {
                    return viewModel;
                }
                else
                {
                    return new ObservableCollection<Listactivity>(viewModel.Where((v) => v.ActivityType == FilterSelectedItem.ActivityType).ToList());
                }
            }

            set
            {
                // This comparison uses the getter, so under an active filter it compares against a
                // freshly built copy, and the new value is always stored.
                if (ReferenceEquals(ViewModel, value))
                {
                    return;
                }

                viewModel = value;

                RaisePropertyChanged(nameof(ViewModel));


            }
        }

        private ObservableRangeCollection<ActivityTypeFilterViewModel> filters;

        public ObservableRangeCollection<ActivityTypeFilterViewModel> Filters
        {
            get => filters;
            set
            {
                if (Equals(filters, value))
                {
                    return;
                }

                filters = value;
                OnPropertyChanged(nameof(ViewModel));
                OnPropertyChanged(nameof(Filters));
            }
        }
        private ActivityTypeFilterViewModel filterSelectedItem;

        public ActivityTypeFilterViewModel FilterSelectedItem
        {
            get => filterSelectedItem;
            set
            {
                if (Equals(filterSelectedItem, value))
                {
                    return;
                }

                filterSelectedItem = value;


                RaisePropertyChanged(nameof(FilterSelectedItem));

                // The list is re-read only for a non-null selection, because the getter
                // dereferences FilterSelectedItem whenever it is not the first entry.
                if (value != null)
                {
                    RaisePropertyChanged(nameof(ViewModel));
                }



            }
        }

        public StudentClassActivityPageViewModel(
            INavigationService navigationService,
            IPageDialogService pageDialogService, Acr.UserDialogs.IUserDialogs pageDialog, ISettingsService settingsService,
            IStudentClassActivityService studentClassActivityService,
            IDialogService dialogService, ILoadingPageService lodingPageService)
            : base(navigationService, pageDialogService, pageDialog, settingsService, dialogService, lodingPageService)
        {
            _studentClassActivityService = studentClassActivityService;

            // Starts with a single entry whose ActivityTypeId is 0. It must stay at index 0, since
            // the ViewModel getter and the de-duplication in FirtApiCall treat Filters[0] as the
            // unfiltered choice.
            Filters = new ObservableRangeCollection<ActivityTypeFilterViewModel>
{
    new () { ActivityTypeId = 0, ActivityType = "الكل" }
};

            SelectedFilterChangedCommand = new DelegateCommand<ActivityTypeFilterViewModel>((item) => { OnSelectedFilterChanged(item); });
            // Selecting an activity is gated by CanNavigate, which OnSelectedActivityAsync turns
            // off while it navigates.
            SelectedActivityCommand = new DelegateCommand<Listactivity>(async (item) => { await OnSelectedActivityAsync(item); }).ObservesCanExecute(() => CanNavigate);

            // Selecting the first entry here means the list starts unfiltered.
            FilterSelectedItem = Filters[0];
            YearName = SettingsService.YearNameSetting;
        }

        private async Task OnSelectedActivityAsync(Listactivity item)
        {
            CanNavigate = false;


            var navigationParams = new NavigationParameters();

            // Type id 1 opens the quiz detail page and type id 2 the assignment page, each with
            // ClassStudent passed along. Any other id navigates nowhere but still re-enables
            // CanNavigate below.
            switch (item.ActivityTypeId)
            {
                case 1:


                    navigationParams.Add("QuizActivity", item);
                    navigationParams.Add("ClassStudent", ClassStudent);
                    await NavigationService.NavigateAsync(nameof(StudentActivityDetailPage), navigationParams);
                    break;

                case 2:


                    navigationParams.Add("AssignmentActivity", item);
                    navigationParams.Add("ClassStudent", ClassStudent);
                    // The assignment page also receives the item's current answered flag.
                    navigationParams.Add("IsAnswered", item.IsQuizAnswered);
                    await NavigationService.NavigateAsync(nameof(StudentAssignmentDetailPage), navigationParams);
                    break;

                default:
                    break;
            }

            CanNavigate = true;
        }

        /// <summary>
        /// Routes the command parameter through the FilterSelectedItem setter, which raises the
        /// change for ViewModel.
        /// </summary>
        private void OnSelectedFilterChanged(ActivityTypeFilterViewModel item)
        {
            FilterSelectedItem = item;
        }

        private async Task FirtApiCall()
        {
            CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();

            // ClassStudent is non-null here because OnAppearing calls this method only once
            // Initialize has set it.
            var classActivityDto = await _studentClassActivityService.GetStudentClassActivity(ClassStudent.ClassId, cancellationTokenSource.Token);
            if (classActivityDto.Error.ErrorCode == 0)
            {
                ViewModel = new ObservableCollection<Listactivity>(classActivityDto.ListActivity);

                // Groups by type name, makes one entry per group with ActivityTypeId 0, then drops
                // names already present after index 0. For example, activities of types A, B, A
                // with Filters holding [first, A] yield only B.
                var filters = ViewModel.GroupBy(a => a.ActivityType).Select(g => g.Select(c => new ActivityTypeFilterViewModel
                {
                    ActivityTypeId = 0,
                    ActivityType = c.ActivityType,
                }).FirstOrDefault()).Where(f => !Filters.Skip(1).Any(x => x.ActivityType == f.ActivityType)).ToList();

                // Entries are appended after "all". OnAppearing calls this on every appearance,
                // so only types not already listed are added.
                Filters.AddRange(filters, System.Collections.Specialized.NotifyCollectionChangedAction.Add);
            }
        }

        public override void Initialize(INavigationParameters parameters)
        {
            // The key matches the one StudentClassesPageViewModel adds when a class is tapped.
            // Without it ClassStudent stays null and no activities are loaded.
            if (parameters.ContainsKey("ClassItem"))
            {
                ClassStudent = parameters.GetValue<ClassStudent>("ClassItem");
                ClassName = ClassStudent.ClassName;
            }
        }

        public override async void OnAppearing()
        {

            if (ClassStudent != null)
            {
                await RunSafe(FirtApiCall());
            }
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // Runs when a detail page returns with both keys, matched exactly as spelled. The
            // activity with that StudentActivityId in the current list is marked answered and
            // given status 3 in place, with no new fetch; filtered copies share the same item
            // objects.
            if (parameters.ContainsKey("IsAnswered") && parameters.ContainsKey("ActvityId"))
            {
                int activity = parameters.GetValue<int>("ActvityId");
                var currentActivity = ViewModel.Where(a => a.StudentActivityId == activity).FirstOrDefault();
                currentActivity.IsQuizAnswered = true;
                currentActivity.ActivityStatus = 3;
            }
        }
    }
}
