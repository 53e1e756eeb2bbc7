/*
 * Shows one student activity and lets the student start its quiz. Initialize and OnNavigatedTo
 * take the activity from the "QuizActivity" parameter, and Initialize also takes the class from
 * "ClassStudent". When the page appears with an activity whose ActivityStatus is 1, the activity
 * service is asked to set that status to 2. StartQuizCommand passes the same Listactivity object
 * on to the quiz form page, so both pages work on one shared instance.
 */
using Acr.UserDialogs;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Evvotix.DTO;
using Evvotix.Models;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Student;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Evvotix.ViewModels.Student
{
    public class StudentActivityDetailPageViewModel : ViewModelBase
    {
        private ICommand _startQuizCommand;
        private readonly IStudentClassActivityService _studentClassActivityService;

        public ICommand StartQuizCommand
        {
            get { return _startQuizCommand; }
            set
            {
                // Setting the same instance again returns early, so bindings are not refreshed for
                // nothing.
                if (Equals(_startQuizCommand, value)) return;
                _startQuizCommand = value;
                OnPropertyChanged(nameof(StartQuizCommand));
            }
        }
        private Listactivity quizviewModel;
        private ClassStudent classStudent;

        public Listactivity QuizViewModel
        {
            get => quizviewModel;
            set
            {
                if (Equals(quizviewModel, value)) return;
                quizviewModel = value;
                RaisePropertyChanged(nameof(QuizViewModel));
            }
        }
        public ClassStudent ClassViewModel
        {
            get => classStudent;
            set
            {
                if (Equals(classStudent, value)) return;
                classStudent = value;
                RaisePropertyChanged(nameof(ClassViewModel));
            }
        }

        public StudentActivityDetailPageViewModel(
            INavigationService navigationService,
            IPageDialogService pageDialogService,
            IUserDialogs pageDialog,
            ISettingsService settingsService,
            IStudentClassActivityService studentClassActivityService,
            IDialogService dialogService,
            ILoadingPageService lodingPageService) : base(navigationService, pageDialogService, pageDialog, settingsService, dialogService, lodingPageService)
        {
            // The command is created before the service field is assigned. This is harmless,
            // because the lambda only reads QuizViewModel when it runs.
            StartQuizCommand = new Xamarin.Forms.Command(async () => await OnStartQuizAsync());
            _studentClassActivityService = studentClassActivityService;
        }

        private async Task OnStartQuizAsync()
        {
            NavigationParameters navigationParams = new NavigationParameters();
            // The key must match the one StudentActivityQuizFormPageViewModel.Initialize looks up.
            // Passing the object itself lets that page flag it as answered.
            navigationParams.Add("QuizActivity", QuizViewModel);
            await NavigationService.NavigateAsync("StudentActivityQuizFormPage", navigationParams);
        }

        public override async void Initialize(INavigationParameters parameters)
        {
            // Each key is optional, and a missing key leaves the property's previous value in
            // place.
            if (parameters.ContainsKey("QuizActivity"))
            {
                this.QuizViewModel = parameters.GetValue<Listactivity>("QuizActivity");
            }
            if (parameters.ContainsKey("ClassStudent"))
            {
                ClassViewModel = parameters.GetValue<ClassStudent>("ClassStudent");
            }
        }

        public override async void OnAppearing()
        {
            // The status update needs StudentActivityId from the activity, so nothing is sent
            // until one has been received.
            if (QuizViewModel != null)
            {
                await FirtApiCall();
            }
        }

        private async Task FirtApiCall()
        {
            // Only status 1 moves forward. For example, status 1 sends 2, while status 2 or any
            // other value returns here, so showing the page again repeats no call.
            if (this.QuizViewModel.ActivityStatus != 1)
                return;
            // The token source is never cancelled, so the request is only ever stopped by the
            // service itself.
            CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
            var response = await _studentClassActivityService.UpdateStudentActivityStatus(QuizViewModel.StudentActivityId, 2, cancellationTokenSource.Token);
            var errorCode = response.ErrorCode;
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            parameters.GetValue<Listactivity>("QuizActivity");
        }
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // When the page is reached without this parameter, such as on the way back from the
            // quiz form, the current activity is kept. That is the same shared object the quiz
            // page may have changed.
            var userListActivity = parameters.GetValue<Listactivity>("QuizActivity");
            if (userListActivity != null)
            {
                this.QuizViewModel = userListActivity;
            }
        }
    }
}
