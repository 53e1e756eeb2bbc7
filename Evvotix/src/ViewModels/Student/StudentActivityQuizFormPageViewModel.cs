/*
 * Runs a student's timed quiz for an activity handed over by the detail page. Initialize reads the
 * "QuizActivity" parameter, records a tracking event, and sets StudentActivityId and CurrentLOItem
 * from it. ApplyQuizActivityInitializeFlow then makes the first activity call, loads the quiz by
 * QuizOrHomeworkId, and starts a new attempt and the timer only when a quiz with a nonzero id was
 * mapped. ShowQuizResultPopup reports the score, and most quiz state and commands come from
 * BaseQuizViewModel.
 */
using Acr.UserDialogs;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Rg.Plugins.Popup.Services;
using Evvotix.DTO;
using Evvotix.Models;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.LogService;
using Evvotix.Services.Interfaces.Student;
using Evvotix.Views.PopUps;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Evvotix.ViewModels.Student
{
    public class StudentActivityQuizFormPageViewModel : BaseQuizViewModel
    {
        /// <summary>
        /// This is the activity received from navigation, and it is read by tracking, loading and
        /// OnNavigatedFrom.
        /// </summary>
        private Listactivity Listactivity;

        public StudentActivityQuizFormPageViewModel(
            INavigationService navigationService,
            IPageDialogService pageDialogService,
            IUserDialogs pageDialog,
            ISettingsService settingsService,
            ILOActivityService lOActivityService,
            IQuizService quizService,
            IDialogService dialogService,
            ILoadingPageService lodingPageService,
            ICloudLogService cloudLogService,
            ITrackEventsServices trackEventsServices
            ) : base(navigationService, pageDialogService, pageDialog, settingsService, lOActivityService, quizService, dialogService, lodingPageService, cloudLogService, trackEventsServices)
        {
        }
        /// <summary>
        /// A null response, or a response whose QuizId is 0, shows the same unavailable alert and
        /// goes back. Quiz is assigned only when a response is present and its Error.ErrorCode is
        /// 0. For example, QuizId 12 with ErrorCode 0 is mapped into a QuizViewModel by Mapster.
        /// </summary>
        private async Task FetchQuizById(int quizId)
        {
            var quizResponse = await _quizService.GetQuizById(quizId);
            if (quizResponse == null)
            {
                await DialogService.DisplayAlertAsync("عفوا ... بيانات هذا الاختبار غير متاحة الان", "سوف يتم اضافة بيانات لهذا الاختبار قريبا", "حسنا");
                await NavigationService.GoBackAsync();
            }
            if (quizResponse != null && quizResponse.QuizId == 0)
            {
                await DialogService.DisplayAlertAsync("عفوا ... بيانات هذا الاختبار غير متاحة الان", "سوف يتم اضافة بيانات لهذا الاختبار قريبا", "حسنا");
                await NavigationService.GoBackAsync();
            }
            if (quizResponse != null && quizResponse.Error.ErrorCode == 0)
            {
                Quiz = Mapster.TypeAdapter.Adapt<QuizViewModel>(quizResponse);
            }
        }

        public override async void Initialize(INavigationParameters parameters)
        {
            if (parameters.ContainsKey("QuizActivity"))
            {
                Listactivity = parameters.GetValue<Listactivity>("QuizActivity");
                if (Listactivity != null)
                {
                    TrackTeacherQuiz();
                }
                // Both values are taken from the activity before ApplyQuizActivityInitializeFlow
                // runs.
                StudentActivityId = Listactivity.StudentActivityId;
                CurrentLOItem = new LOItem(Listactivity);
                await ApplyQuizActivityInitializeFlow();
            }    
        }

        public async Task ApplyQuizActivityInitializeFlow()
        {
            await InsertFirstActivityAPICall();

            // The fetch is run through the base class's RunSafe.
            await RunSafe(FetchQuizById(Listactivity.QuizOrHomeworkId));

            // This guards against two cases: no quiz was mapped, or a quiz was mapped from a
            // response that had QuizId 0 and ErrorCode 0.
            if (Quiz != null && Quiz.QuizId != 0)
            {
                InitializeNewQuiz();
                // The quiz's Duration sets the timer, and QuizFinishCommand is handed to
                // StartTimer.
                TimerViewModel.SetTimer(Quiz.Duration);
                TimerViewModel.StartTimer(QuizFinishCommand);
            }
        }

        public override async Task ShowQuizResultPopup()
        {
            // The score line reads QuizDegree over the question count, so 7 correct answers out of
            // 10 questions shows "7 / 10". ExistQuizCommand is passed as the popup's command.
            var popup = new GeneralConfirmationPopup(
                    "نتيجة الاختبار",
                    Models.Enums.GeneralTextType.Default,
                    string.Empty,
                    false,
                    "خروج",
                    true,
                    null,
                    ExistQuizCommand,
                    $"{QuizAnswer.QuizDegree} / {this.Quiz.ListQuestion.Count}",
                    System.Drawing.Color.OrangeRed,
                    $"حسناً");
            // The popup is pushed without animation.
            await PopupNavigation.Instance.PushAsync(popup, false);
        }
        private void TrackTeacherQuiz()
        {
            // The quiz and lesson ids are turned into strings through interpolation before they
            // are sent.
            _trackEventsServices.TrackCreatedQuizByTeacher(SettingsService.UserIdSetting, $"{Listactivity.QuizOrHomeworkId}", Listactivity.Subject, Listactivity.SubjectName, $"{Listactivity.LessonId}", Listactivity.LessonName);
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // Leaving a loaded quiz marks the shared activity as answered. The detail page holds
            // that same object, so it sees the change.
            if (Quiz != null && Quiz.QuizId != 0)
                Listactivity.IsQuizAnswered = true;
            // The answered flag is set before the base handling runs.
            base.OnNavigatedFrom(parameters);
        }
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
        }
    }
}
