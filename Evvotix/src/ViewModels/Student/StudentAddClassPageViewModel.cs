/*
 * Lets a student look up a class by its numeric code and ask to join it. Search validates the
 * typed code in ViewModel and calls the class search service. On success it keeps the first match
 * in OurClass and sets Display so the result shows. On failure it fills ValidationError and clears
 * the match. AskToJoinCommand then sends the invitation for OurClass, and a successful reply
 * resets the page state and navigates back. Separately, each appearance reloads the student's
 * subject list into SubjectsList.
 */
using System;
using System.Collections.ObjectModel;
using System.Reactive;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Evvotix.DTO;
using Evvotix.Models;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Student;
using Evvotix.Views.Student;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Evvotix.ViewModels.Student
{
    public class StudentAddClassPageViewModel : ViewModelBase
    {
        private readonly ITrackEventsServices _trackEventsServices;
        private readonly IStudentAddClassService _studentAddClassService;
        private readonly IStudentHomeService _studenthomeservice;

        /// <summary>
        /// Holds the code the student types and its validation. Search reads ClassId from it, and a
        /// successful join replaces it with a fresh instance so the box starts empty next time.
        /// </summary>
        private AddClassViewModel viewModel = new AddClassViewModel();

        public ICommand SearchForClassCommand { get; set; }

        public DelegateCommand AskToJoinCommand { get; set; }

        public AddClassViewModel ViewModel
        {
            get => viewModel;
            set
            {
                if (Equals(viewModel, value))
                {
                    return;
                }

                viewModel = value;
                RaisePropertyChanged(nameof(ViewModel));
            }
        }

        /// <summary>
        /// True only while a found class should be shown. A successful search sets it, and a failed
        /// search or a completed join clears it.
        /// </summary>
        private bool display;

        public bool Display
        {
            get => display;
            set
            {
                if (display == value)
                {
                    return;
                }

                display = value;
                RaisePropertyChanged(nameof(Display));
            }
        }

        /// <summary>
        /// The class found by the last successful search, or null. Join sends nothing while it is
        /// null, so a failed search also stops joining.
        /// </summary>
        private ClassSearch ourClass;

        public ClassSearch OurClass
        {
            get => ourClass;
            set
            {
                if (Equals(ourClass, value))
                {
                    return;
                }

                ourClass = value;
                RaisePropertyChanged(nameof(OurClass));
            }
        }

        private string userClassId;

        public string UserClassId
        {
            get => userClassId;
            set
            {
                if (string.Equals(userClassId, value, StringComparison.Ordinal))
                {
                    return;
                }

                userClassId = value;
                RaisePropertyChanged(nameof(UserClassId));
            }
        }

        private ObservableCollection<StudentSubjectListDTO> _SubjectsList = new ObservableCollection<StudentSubjectListDTO>();

        public ObservableCollection<StudentSubjectListDTO> SubjectsList
        {
            get => _SubjectsList;
            set
            {
                if (Equals(SubjectsList, value))
                    return;

                SetProperty(ref _SubjectsList, value);
            }
        }

        /// <summary>
        /// Fetches the subjects for the given student id and replaces SubjectsList with a new
        /// collection instead of editing the old one, so the setter raises one change for the whole
        /// list.
        /// </summary>
        private async Task GetStudentSubjectListService(string _studentId)
        {
            CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();

            var dto = await _studenthomeservice.GetStudentSubjectListService(_studentId, cancellationTokenSource.Token);

            SubjectsList = new ObservableCollection<StudentSubjectListDTO>(dto);
        }

        /// <summary>
        /// Runs on every appearance, so the subject list is fetched again each time, keyed by the
        /// user id held in settings.
        /// </summary>
        public override async void OnAppearing()
        {
            await RunSafe(GetStudentSubjectListService(SettingsService.UserIdSetting));
        }

        public StudentAddClassPageViewModel(
            INavigationService navigationService,
            IPageDialogService pageDialogService,
            Acr.UserDialogs.IUserDialogs pageDialog,
            ITrackEventsServices trackEventsServices,
            ISettingsService settingsService,
            IStudentAddClassService studentAddClassService,
            IDialogService dialogService,
            ILoadingPageService lodingPageService,
            IStudentHomeService studentHomeService
            )
            : base(navigationService, pageDialogService, pageDialog, settingsService, dialogService, lodingPageService)
        {
            _trackEventsServices = trackEventsServices;
            _studentAddClassService = studentAddClassService;
            _studenthomeservice = studentHomeService;

            // The search command has no can-execute rule. Joining is gated by CanNavigate through
            // ObservesCanExecute, so Join can turn the button off while it runs.
            SearchForClassCommand = new Command(async () => { await Search(); });

            AskToJoinCommand = new DelegateCommand(async () => { await Join(); }).ObservesCanExecute(() => CanNavigate);
        }

        private void TrackStudentJoinClass(ClassSearch _class)
        {
            _trackEventsServices.TrackStudentJoinClass();
        }

        private async Task Search()
        {


            // Both checks must pass: the model's own validation and an integer parse of ClassId.
            // For example "1024" searches for 1024, while "10a4" or a value too large for int does
            // nothing here.
            if (ViewModel.ValidateProperties() && int.TryParse(ViewModel.ClassId, out int classId))
            {
                await RunSafe(SearchForClass(classId));
            }
        }

        private async Task SearchForClass(int classId)
        {
            // Reset before the call so an error from an earlier search does not stay on screen
            // after this one.
            ValidationError = new ValidationErrorViewModel();
            CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();

            var classResponseDto = await _studentAddClassService.SEARCHCLASS(classId);



            // Error code 0 means success. Only the first returned class is kept, and an empty list
            // leaves OurClass as it was.
            if (classResponseDto.Error.ErrorCode == 0)
            {
                if (classResponseDto.Class.Count > 0)
                    OurClass = classResponseDto.Class[0];

                Display = true;
            }
            // On any other code the service's error is shown and both Display and OurClass are
            // reset, which hides the result and makes Join do nothing.
            if (classResponseDto.Error.ErrorCode != 0)
            {
                ValidationError = new ValidationErrorViewModel(classResponseDto.Error.ErrorCode, classResponseDto.Error.ErrorMessage);
                Display = false;
                OurClass = null;
            }
        }

        private async Task Join()
        {
            // CanNavigate stays false for the whole request, which disables AskToJoinCommand and
            // blocks a second tap. It is set back to true after RunSafe returns.
            CanNavigate = false;

            if (OurClass != null)
            {
                await RunSafe(OnAskToJoin());
            }


            CanNavigate = true;
        }

        private async Task OnAskToJoin()
        {

            if (OurClass == null)
            {
                await DialogService.DisplayAlertAsync("انتظار القبول ", "تاكد من وجود فصل", "تم");
            }

            // The invitation uses the code of OurClass, the class the search found, not the text
            // currently in the box. Join only gets here once a search has succeeded.
            var inviteResponse = await _studentAddClassService.SENDCLASSINVITATION(OurClass.ClassId);

            // A null reply ends the method with the page left unchanged.
            if (inviteResponse == null)
            {
                return;
            }


            // On success the join is tracked, the found class and the typed code are cleared, and
            // the page navigates back.
            if (inviteResponse.Error.ErrorCode == 0)
            {
                TrackStudentJoinClass(OurClass);
                Display = false;
                OurClass = null;
                ViewModel = new AddClassViewModel();
                await NavigationService.GoBackAsync();
            }

            // A non-zero code keeps the found class on screen and shows the service's message
            // instead.
            if (inviteResponse.Error.ErrorCode != 0)
            {
                ValidationError = new ValidationErrorViewModel(inviteResponse.Error.ErrorCode, inviteResponse.Error.ErrorMessage);
            }
        }

    }
}
