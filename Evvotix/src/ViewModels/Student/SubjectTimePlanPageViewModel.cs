/*
 * Shows a subject's lesson plan the same way the subject index page does: Initialize maps a
 * StudentSubjectListDTO to CurrentSubject, loads its index into Subjects through
 * ISubjectIndexService, and SelectedLessonCommand opens the activity page for a chosen lesson.
 * There is no refresh command and no points event, and a failed load shows no message.
 */
using Acr.UserDialogs;
using Mapster;
using Prism.Commands;
using Prism.Common;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Rg.Plugins.Popup.Services;
using Evvotix.DTO;
using Evvotix.Helpers;
using Evvotix.Models;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Student;
using Evvotix.Views.PopUps;
using System;
using System.Threading.Tasks;

namespace Evvotix.ViewModels.Student
{
    public class SubjectTimePlanPageViewModel : ViewModelBase
    {
        private readonly ISubjectIndexService _subjectIndexService;
        public SubjectTimePlanPageViewModel(
            INavigationService navigationService,
            IPageDialogService pageDialogService,
            IUserDialogs pageDialog,
            ISettingsService settingsService,
            ISubjectIndexService subjectIndexService,
            IDialogService dialogService,
            ILoadingPageService lodingPageService) : base(navigationService, pageDialogService, pageDialog, settingsService, dialogService, lodingPageService)
        {
            // A placeholder, so OnLessonSelected has an object to pass before Initialize replaces
            // it.
            CurrentSubject = new SubjectIndex();
            _subjectIndexService = subjectIndexService;

            //Commands
            SelectedLessonCommand = new DelegateCommand<Lesson>(async (item) => await OnLessonSelected(item))
                .ObservesCanExecute(() => CanNavigate);
        }

        #region -- Private Methods --
        private async Task OnLessonSelected(Lesson item)
        {
            // Disables SelectedLessonCommand during navigation to block repeated taps.
            CanNavigate = false;

            var navParams = new NavigationParameters();
            navParams.Add(NavigationKeys.Lesson.ToString(), item);
            navParams.Add(NavigationKeys.Subject.ToString(), CurrentSubject);
            // Opens the same activity page as the subject index page, with the lesson and the
            // subject header under the same keys.
            await NavigationService.NavigateAsync(nameof(Views.Student.StudentLOActivityPage), navParams);

            CanNavigate = true;
        }
        #endregion

        #region -- Overrides --
        public async override void Initialize(INavigationParameters parameters)
        {
            // The entry parameter is a StudentSubjectListDTO stored under NavigationKeys.Student,
            // not a Subject.
            var result = parameters.GetValue<StudentSubjectListDTO>(NavigationKeys.Student.ToString());

            CurrentSubject = result.Adapt<SubjectIndex>();

            // CurrentSubject is read here with no null check.
            await RunSafe(FirtApiCall(CurrentSubject.SubjectId));
        }

        private async Task FirtApiCall(string _subjectId)
        {
            var res = await _subjectIndexService.GetSubjectIndex(_subjectId);
            // When Error is null the method returns with no message; res itself is dereferenced,
            // so a null reply throws inside RunSafe.
            if (res.Error is null) return;

            // Any other code leaves Subjects unchanged.
            if (res.Error.ErrorCode == 0)
            {
                Subjects = res.SubjectIndex;
            }
        }

        #endregion

        #region -- Public properties --
        /// <summary>
        /// The subject header from navigation; its SubjectId is the one used for the load.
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
