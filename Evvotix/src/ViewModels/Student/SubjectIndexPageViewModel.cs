/*
 * Shows the lesson index for one subject. Initialize takes a Subject from navigation, maps it to a
 * SubjectIndex as CurrentSubject, and loads the full index into Subjects through
 * ISubjectIndexService; RefreshCommand repeats the same load. SelectedLessonCommand opens the
 * activity page for the chosen lesson. The view model also listens for SubjectTotalEvent and adds
 * each published amount to Subjects.StudentPoints. CanNavigate gates both commands.
 */
using Acr.UserDialogs;
using Mapster;
using Prism.Commands;
using Prism.Common;
using Prism.Events;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Evvotix.DTO;
using Evvotix.EventAggregator;
using Evvotix.Helpers;
using Evvotix.Models;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Student;
using Evvotix.Views.PopUps;
using System;
using System.Threading.Tasks;

namespace Evvotix.ViewModels.Student
{
    public class SubjectIndexPageViewModel : ViewModelBase
    {
        private readonly ISubjectIndexService _subjectIndexService;
        public SubjectIndexPageViewModel(
            INavigationService navigationService,
            IPageDialogService pageDialogService,
            IUserDialogs pageDialog,
            ISettingsService settingsService,
            ISubjectIndexService subjectIndexService,
            IDialogService dialogService,
            ILoadingPageService lodingPageService,
            IEventAggregator ea) : base(navigationService, pageDialogService, pageDialog, settingsService, dialogService, lodingPageService)
        {
            // A placeholder, so RefreshHandler and OnLessonSelected have an object to read before
            // Initialize replaces it.
            CurrentSubject = new SubjectIndex();
            _subjectIndexService = subjectIndexService;

            //Commands
            SelectedLessonCommand = new DelegateCommand<Lesson>(async (item) => await OnLessonSelected(item))
                .ObservesCanExecute(() => CanNavigate);

            // Each SubjectTotalEvent published after construction goes to UpdatedSubjectPoints.
            ea.GetEvent<SubjectTotalEvent>().Subscribe(UpdatedSubjectPoints);

            RefreshCommand = new DelegateCommand(async () => await RefreshHandler()).ObservesCanExecute(() => CanNavigate);
        }

        private async Task RefreshHandler()
        {
            if (CurrentSubject != null)
            {
                await FirtApiCall(CurrentSubject.SubjectId);
            }
        }

        #region -- event aggregator spacee --
        /// <summary>
        /// Adds to the loaded Subjects, not to CurrentSubject; for example 40 points plus an event
        /// of 2.5 gives 42.5.
        /// </summary>
        private void UpdatedSubjectPoints(double pointsComingFromLO)
        {
            Subjects.StudentPoints += pointsComingFromLO;
        }
        #endregion

        #region -- Private Methods --
        private async Task OnLessonSelected(Lesson item)
        {
            // Disables both commands while navigating, so a double tap cannot push the page twice.
            CanNavigate = false;

            var navParams = new NavigationParameters();
            navParams.Add(NavigationKeys.Lesson.ToString(), item);
            // Passes CurrentSubject, the header mapped from navigation, not the loaded Subjects
            // index.
            navParams.Add(NavigationKeys.Subject.ToString(), CurrentSubject);
            await NavigationService.NavigateAsync(nameof(Views.Student.StudentLOActivityPage), navParams);

            CanNavigate = true;
        }
        #endregion

        #region -- Overrides --
        public async override void Initialize(INavigationParameters parameters)
        {
            // Adapt (Mapster) builds a new SubjectIndex by copying members with matching names
            // from the Subject.
            var result = parameters.GetValue<Subject>(NavigationKeys.SubjectFromStudentHomePage.ToString());

            CurrentSubject = result.Adapt<SubjectIndex>();

            if (CurrentSubject != null)
            {
                await RunSafe(FirtApiCall(CurrentSubject.SubjectId));
            }

        }

        private async Task FirtApiCall(string _subjectId)
        {
            var res = await _subjectIndexService.GetSubjectIndex(_subjectId);
            // True both when no reply came back and when the reply has no Error; in either case
            // the retry popup is shown and Subjects is left as it was.
            if (res?.Error is null)
            {
                var popup = new GeneralConfirmationPopup("حدث خطأ .. يرجي المحاولة لاحقاً",
                        Models.Enums.GeneralTextType.Default, string.Empty, false, "اعادة المحاولة", true, null, null, null, null, "حسناً");

                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(popup, false);
                return;
            }

            // A non-zero ErrorCode is ignored silently and Subjects keeps its earlier value.
            if (res.Error.ErrorCode == 0)
            {
                Subjects = res.SubjectIndex;
            }
        }

        #endregion

        #region -- Public properties --
        /// <summary>
        /// Holds the subject header from navigation, whose SubjectId drives every load; Subjects
        /// holds the index that was loaded.
        /// </summary>
        private SubjectIndex currentSubject;
        public SubjectIndex CurrentSubject
        {
            get { return currentSubject; }
            set
            {
                if (Equals(currentSubject, value))
                    return;

                currentSubject = value;
                RaisePropertyChanged(nameof(CurrentSubject));
            }
        }

        /// <summary>
        /// refreshed list of lessons to use
        /// </summary>
        private SubjectIndex subjects;
        public SubjectIndex Subjects
        {
            get { return subjects; }
            set
            {
                if (Equals(subjects, value))
                    return;

                SetProperty(ref subjects, value);
            }
        }

        private DelegateCommand<Lesson> _selectedLesson;
        public DelegateCommand<Lesson> SelectedLessonCommand
        {
            get => _selectedLesson;
            set
            {
                if (Equals(SelectedLessonCommand, value)) return;
                _selectedLesson = value;
                OnPropertyChanged();
            }
        }

        #endregion
    }
}
