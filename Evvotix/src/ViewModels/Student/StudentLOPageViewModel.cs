/*
 * Drives a lesson page that lists learning-object items. Initialize takes the lesson and subject
 * from the navigation parameters and loads their items from the activity service. It then computes
 * overall progress and builds one filter per item type. Tapping an item opens a page chosen by the
 * item's type or orientation. If the item is premium and the subject is not subscribed, a locked
 * popup offers the subscription page instead. The item last opened is kept in CurrentLOItem, so
 * LOUpdatedEvent can write its new points back and refresh Progress. The page locks the device to
 * portrait while it is shown and unlocks it on leaving.
 */
using Acr.UserDialogs;
using Evvotix.DTO;
using Evvotix.EventAggregator;
using Evvotix.Helpers;
using Evvotix.Models;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Student;
using Evvotix.Services.Interfaces.TrackEvents;
using Evvotix.Views.PopUps;
using Mapster;
using Newtonsoft.Json;
using NLog;
using Plugin.DeviceOrientation;
using Plugin.DeviceOrientation.Abstractions;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Rg.Plugins.Popup.Services;
using Sharpnado.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.Extensions;

namespace Evvotix.ViewModels.Student
{
    public class StudentLOPageViewModel : ViewModelBase
    {
       
        private readonly IStudentLOActivityService _loActivityService;
        private readonly ITrackSubscriptionEvents _trackSubscriptionEvents;
        private IEventAggregator _eventAggregator;

        /// <summary>
        /// CurrentLesson starts as an empty Lesson, so Initialize can still read a LessonId when no
        /// lesson parameter was passed.
        /// </summary>
        private Lesson _currentLesson;
        public Lesson CurrentLesson
        {
            get => _currentLesson;
            set
            {
                if (Equals(_currentLesson, value)) return;
                _currentLesson = value;
                RaisePropertyChanged(nameof(CurrentLesson));
            }
        }

        private SubjectIndex _currentSubject;
        public SubjectIndex CurrentSubject
        {
            get => _currentSubject;
            set
            {
                if (Equals(_currentSubject, value)) return;
                _currentSubject = value;
                RaisePropertyChanged(nameof(CurrentSubject));
            }
        }

        /// <summary>
        /// This is the item last opened from the list, and UpdatedPoints writes into it. It is null
        /// until the first navigation; before then, point updates fail and are swallowed by the
        /// catch.
        /// </summary>
        private LOItem _currentLOItem;
        public LOItem CurrentLOItem
        {
            get => _currentLOItem;
            set
            {
                if (Equals(_currentLOItem, value)) return;
                _currentLOItem = value;
                RaisePropertyChanged(nameof(CurrentLOItem));
            }
        }

        /// <summary>
        /// This holds the full list from the service. CurrentFilterActivities is either this same
        /// instance, for the first filter, or a new filtered copy.
        /// </summary>
        private ObservableCollection<LOItem> activities;
        public ObservableCollection<LOItem> Activities
        {
            get => activities;
            set
            {
                if(Equals(Activities, value)) return;
                activities = value;
                RaisePropertyChanged(nameof(Activities));
            }
        }

        private ObservableCollection<LOItem> currentFilterActivities;
        public ObservableCollection<LOItem> CurrentFilterActivities
        {
            get => currentFilterActivities;
            set
            {
                if (Equals(CurrentFilterActivities, value)) return;
                currentFilterActivities = value;
                RaisePropertyChanged(nameof(CurrentFilterActivities));
            }
        }

        private LOFilterViewModel filterViewModel;
        public LOFilterViewModel FilterViewModel
        {
            get => filterViewModel;
            set
            {
                if (Equals(filterViewModel, value)) return;
                filterViewModel = value;
                RaisePropertyChanged(nameof(FilterViewModel));
            }
        }

        /// <summary>
        /// Progress is the fraction of earned points over available points, for example 0.25. The
        /// setter compares values exactly.
        /// </summary>
        private double _progress;
        public double Progress
        {
            get => _progress;
            set
            {
                if (_progress == value) return;
                _progress = value;
                RaisePropertyChanged(nameof(Progress));
            }
        }

        /// <summary>
        /// The list starts enabled and is disabled when an item is opened. Further taps are then
        /// ignored until OnAppearing enables it again when the page shows.
        /// </summary>
        private bool _ListEnabiling = true;

        public bool ListEnabiling
        {
            get => _ListEnabiling;
            set
            {
                if (_ListEnabiling == value) return;
                SetProperty(ref _ListEnabiling, value);
            }
        }

        private LOItem selectedLOItem;
        public LOItem SelectedLOItem
        {
            get => selectedLOItem;
            set
            {
                if (Equals(selectedLOItem,value)) return;
                selectedLOItem = value;
                RaisePropertyChanged(nameof(SelectedLOItem));
            }
        }


        private DelegateCommand<LOItem> _selectLOItemCommand;
        public DelegateCommand<LOItem> SelectLOItemCommand
        {
            get => _selectLOItemCommand;
            set
            {
                if (Equals(SelectLOItemCommand, value)) return;
                _selectLOItemCommand = value;
                OnPropertyChanged();
            }
        }

        private DelegateCommand<FilterViewModel> _filterViewModelCommand;
        public DelegateCommand<FilterViewModel> FilterViewModelCommand
        {
            get => _filterViewModelCommand;
            set
            {
                if (Equals(FilterViewModelCommand, value)) return;
                _filterViewModelCommand = value;
                OnPropertyChanged();
            }
        }


        private DelegateCommand _navigateToSubscribePageCommand;
        public DelegateCommand NavigateToSubscribePageCommand
        {
            get => _navigateToSubscribePageCommand;
            set
            {
                if (Equals(NavigateToSubscribePageCommand, value)) return;
                _navigateToSubscribePageCommand = value;
                OnPropertyChanged();
            }
        }

        private ICommand _filterChangedCommmand;

        public ICommand FilterChangedCommmand
        {
            get => _filterChangedCommmand;
            set
            {
                if (Equals(FilterChangedCommmand, value)) return;
                _filterChangedCommmand = value;
                OnPropertyChanged();
            }
        }

        public StudentLOPageViewModel(INavigationService navigationService,
            IPageDialogService pageDialogService,
            ITrackSubscriptionEvents trackSubscriptionEvents,
            IUserDialogs pageDialog,
            ISettingsService settingsService,
            IStudentLOActivityService loActivityService,
            IDialogService dialogService,
            ILoadingPageService lodingPageService, IEventAggregator ea) 
            : base(navigationService, pageDialogService, pageDialog, settingsService, dialogService, lodingPageService)
        {
            _trackSubscriptionEvents = trackSubscriptionEvents;
            _eventAggregator = ea;
            _loActivityService = loActivityService;

            // The command can execute only while CanNavigate is true; ObservesCanExecute
            // re-evaluates it when that property changes.
            SelectLOItemCommand = new DelegateCommand<LOItem>(async (item) => await OnLOItemSelected(item))
                .ObservesCanExecute(() => CanNavigate);

            CurrentLesson = new Lesson();
            CurrentSubject = new SubjectIndex();

            FilterViewModel = new LOFilterViewModel();

            // The tapped filter is stored as the selection first, because FilterChanged filters by
            // FilterSelectedItem's type.
            FilterViewModelCommand = new DelegateCommand<FilterViewModel>((item) =>
            {  
                filterViewModel.FilterSelectedItem = item; 
                FilterChanged(item);
            });

            NavigateToSubscribePageCommand = new DelegateCommand(async () => await NavigateToSubscribePage());

            
            // Points reported by other pages through this event are applied to CurrentLOItem.
            _eventAggregator.GetEvent<LOUpdatedEvent>().Subscribe(this.UpdatedPoints);
        }

        private async Task NavigateToSubscribePage()
        {
            // Navigation is disabled while the subscription page is pushed and restored once that
            // navigation task completes. The click is tracked before navigating.
            CanNavigate = false;
            TrackSubscriptionClick();

            NavigationParameters navParam = new NavigationParameters();
            navParam.Add("GradeId", CurrentUser.StudingYear);
            navParam.Add("UserId", CurrentUser.UserId);
            navParam.Add("PaymentProduct", "EvvoTix");
            await NavigationService.NavigateAsync("SubscribtionFormPage", navParam);

            CanNavigate = true;
        }

        private void TrackSubscriptionClick()
        {
            _trackSubscriptionEvents.SubscriptionClick("Subscribe_Click");
        }


        private void UpdatedPoints(double points)
        {

            try
            {
                // This overwrites the item's points with the reported value instead of adding to
                // them.
                CurrentLOItem.StudentPoints = points;

                // Equality is exact. For example, LoPoints 10 with a report of 10 marks the item
                // Done, while a report of 7 only updates its points.
                if (points == CurrentLOItem.LoPoints)
                {
                    CurrentLOItem.Status = (int)LOStatus.Done;
                }

                // Progress is recomputed over all activities, because the item's points changed in
                // place.
                Progress = CalculateProgress();
            }
            catch (Exception)
            {
            }
        }

        private void FilterChanged(FilterViewModel item)
        {
           // Every filter whose Type equals the chosen one is marked selected, and the rest are
           // cleared.
           foreach(var r in FilterViewModel.Filters)
            {
                if (r.Type == item.Type)
                {
                    r.Selecetd = true;
                }
                else
                {
                    r.Selecetd = false;
                }
            }

            // The first filter entry shows everything by reusing the Activities instance itself.
            // Any other entry gets a new collection; for example, types [9, 11, 9] filtered by
            // type 9 give two items.
            if (item == FilterViewModel.Filters[0])
            {
                CurrentFilterActivities = Activities;
            }
            else
            {
                CurrentFilterActivities = new 
                    ObservableCollection<LOItem>(Activities.Where(c => c.Type == FilterViewModel.FilterSelectedItem.Type).ToList());            
            }
        }

        private async Task OnLOItemSelected(LOItem item)
        {
            if (item == null || CurrentSubject == null)
            {
                return;
            }

            SelectedLOItem = item;
            // The item carries the subject's numeral on to the next page.
            item.Numeral = CurrentSubject.Numeral;
            CanNavigate = true;

            // On iOS, the item's Premium flag is replaced by the result of
            // IOSReleaseValidation.CheckVisibleComponent, whatever the service returned.
            if (Device.RuntimePlatform == Device.iOS)
            {
                item.Premium = IOSReleaseValidation.CheckVisibleComponent();
            }

            // A locked item returns here without navigating. The popup gets the subscribe command
            // so it can open the subscription page.
            if (item.Premium && !CurrentSubject.Subscribed)
            {
                LockedLOPopup popup = new LockedLOPopup(NavigateToSubscribePageCommand, null);
                await PopupNavigation.Instance.PushAsync(popup, false);
                CanNavigate = true;
                return;
            }

            // This flag stops a second tap from opening another page before the first navigation
            // returns. It stays false until OnAppearing.
            if (ListEnabiling)
            {
                ListEnabiling = false;
                CurrentLOItem = item;
                var ab = new NavigationParameters();
                ab.Add("LOItem", item);

                // Type checks come before orientation checks, so a lesson, summary, video or
                // exercise item opens its own page whatever its Orientation. An item that matches
                // no branch navigates nowhere and leaves the list disabled until the page
                // reappears.
                if (item.Type == (int)EResorceType.Lesson || item.Type == (int)EResorceType.Summary)
                {
                    await NavigationService.NavigateAsync("InActivePortraitPage", ab);
                    CanNavigate = true;
                }
                else if (item.Type == (int)EResorceType.Video) // video
                {
                    await NavigationService.NavigateAsync("LOVideoPage", ab);
                    CanNavigate = true;
                }
                else if (item.Type == 9) // quiz
                {
                    await NavigationService.NavigateAsync("QuizFormPage", ab);
                    CanNavigate = true;
                }
                else if (item.Type == 11 || item.Type == 12 || item.Type == 13) // exercise
                {
                    await NavigationService.NavigateAsync("LOExercisePage", ab);
                    CanNavigate = true;
                }
                else if (item.Orientation == (int)ELOOrientation.Landscape) // Landscape
                {
                    await NavigationService.NavigateAsync("LOLandScapePage", ab);
                    CanNavigate = true;
                }
                else if (item.Orientation == (int)ELOOrientation.Portrait) // Protrait
                {
                    await NavigationService.NavigateAsync("LOPortraitPage", ab);
                    CanNavigate = true;
                }
            }
        }


        public override async void Initialize(INavigationParameters parameters)
        {
            // Two parameter shapes are accepted. If both are present, the home-page pair wins
            // because it is applied last.
            if (parameters.ContainsKey("Lesson") && parameters.ContainsKey("Subject"))
            {
                CurrentLesson = parameters.GetValue<Lesson>("Lesson");
                CurrentSubject = parameters.GetValue<SubjectIndex>("Subject");
            }

            if (parameters.ContainsKey("SubjectFromStudentHomePage") && parameters.ContainsKey("LessonFromStudentHome"))
            {
                Recentlesson studentHomeLesson = parameters.GetValue<Recentlesson>("LessonFromStudentHome");
                Subject studentHomeSubject = parameters.GetValue<Subject>("SubjectFromStudentHomePage");

                // Mapster copies the matching members from the home-page types into a new Lesson
                // and a new SubjectIndex.
                CurrentLesson = studentHomeLesson.Adapt<Lesson>();
                CurrentSubject = studentHomeSubject.Adapt<SubjectIndex>();
            }

            // RunSafe wraps the load, which uses the LessonId of whichever lesson ended up
            // current.
            await RunSafe(InitializeData(CurrentLesson.LessonId));
        }


        private async Task InitializeData(int _lessonId)
        {
            // FirtApiCall2 never returns null. An empty collection means the request failed or had
            // no items, and in that case progress and filters are left untouched.
            Activities = await FirtApiCall2(CurrentLesson.LessonId);

            if (Activities != null && Activities.Count > 0)
            {
                InitializeUI();
            }

        }


        private void InitializeUI()
        {
            Progress = CalculateProgress();

            // Items are grouped by Type in order of first appearance, and the first item of each
            // group supplies the filter's image and label. For example, types [1, 9, 1, 11] give
            // three filters: 1, 9 and 11.
            List<FilterViewModel> filterTypes = Activities
                .GroupBy(a => a.Type)
                .Select(g => g.Select((a, i) =>
                    new FilterViewModel { Type = a.Type, Thum = a.FilterImage, TypeLabel = a.TypeLabel }).FirstOrDefault())
                .ToList();

            if (CurrentSubject.IsEnglish)
            {
                // Filters[0] is indexed before AddFilter, so LOFilterViewModel must already hold a
                // first entry.
                FilterViewModel.Filters[0].TypeLabel = "All";
            }

            if (filterTypes.Count > 0)
            {
                FilterViewModel.AddFilter(filterTypes);
                // The current selection is applied so that CurrentFilterActivities gets filled.
                FilterChanged(FilterViewModel.FilterSelectedItem);
            }
        }
        private async Task<ObservableCollection<LOItem>> FirtApiCall2(int _lessonId)
        {
            try
            {
                LessonActivityDTO resault = await _loActivityService.GetLOActivities(_lessonId);


                // Items are returned only when Error is present and its ErrorCode is 0. A missing
                // Error, a non-zero code, a null result, a null LOList or any exception all yield
                // an empty collection.
                if (resault.Error == null)
                {
                    return new ObservableCollection<LOItem>();
                }


                if (resault.Error.ErrorCode == 0)
                {
                    return new ObservableCollection<LOItem>(resault.LOList);
                }
                return new ObservableCollection<LOItem>();
            }
            catch (Exception e)
            {
                return new ObservableCollection<LOItem>();
            }
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {

            if (parameters.ContainsKey("UpdatedLO"))
            {
                // An opened item may have changed its points in place, so progress is recomputed
                // on return.
                Progress = CalculateProgress();
            }


            if (parameters.ContainsKey("pointsToAddedToSubjectIndex"))
            {
                double pointsToAdded = parameters.GetValue<double>("pointsToAddedToSubjectIndex");
                // The reported points are added to the subject's running total; for example, 40
                // plus 5 gives 45.
                CurrentSubject.StudentPoints = CurrentSubject.StudentPoints + pointsToAdded;
            }
        }

        private double CalculateProgress()
        {
            if (Activities != null)
            {
                // A zero total returns 0, so the division below never divides by zero. For
                // example, 15 earned of 60 available gives 0.25.
                if (Activities.Sum(g => g.LoPoints) == 0)
                {
                    return 0.00;
                }

                return (Activities.Sum(g => g.StudentPoints) / Activities.Sum(g => g.LoPoints));
            }
            else
            {
                return 0.00;
            }
        }

        public override void OnAppearing()
        {
            // The list is re-enabled when the page shows again after an opened item.
            ListEnabiling = true;

            try
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    // The orientation lock is applied on the main thread and keeps the list page
                    // in portrait while it is shown.
                    CrossDeviceOrientation.Current.LockOrientation(DeviceOrientations.Portrait);
                });
             
                
            }
            catch (Exception)
            {
            }
        }

        public override void OnDisappearing()
        {
            try
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    // The lock is released so that the next page, such as the landscape item page,
                    // can rotate.
                    CrossDeviceOrientation.Current.UnlockOrientation();

                });
              
            }
            catch (Exception)
            {
            }
        }


    }
}
