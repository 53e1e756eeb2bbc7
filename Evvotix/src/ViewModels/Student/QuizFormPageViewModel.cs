using System.Threading.Tasks;
using Acr.UserDialogs;
using Evvotix.Models.Enums;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.LogService;
using Evvotix.Services.Interfaces.Student;
using Evvotix.Views.PopUps;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Evvotix.ViewModels.Student
{
    /// <summary>
    /// A lesson quiz (learning object of type 9) on BaseQuizViewModel: the base loads the questions,
    /// runs the timer, checks each answer and submits the quiz. Once it has left after a submit, the
    /// score the server counted shows in the result popup; a question's explanatory object opens
    /// read-only.
    /// </summary>
    public class QuizFormPageViewModel : BaseQuizViewModel
    {
        public QuizFormPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService, IUserDialogs pageDialog,
                                     ISettingsService settingsService, ILOActivityService lOActivityService,
                                     IQuizService quizService, IDialogService dialogService, ILoadingPageService lodingPageService,
                                     ICloudLogService cloudLogService, ITrackEventsServices trackEventsServices)
            : base(navigationService, pageDialogService, pageDialog, settingsService, lOActivityService, quizService, dialogService,
                   lodingPageService, cloudLogService, trackEventsServices)
        {
            OpenExplanatoryLOCommand = new DelegateCommand(async () => await OpenExplanatoryLO()).ObservesCanExecute(() => CanNavigate);
        }

        public DelegateCommand OpenExplanatoryLOCommand { get; }

        private async Task OpenExplanatoryLO()
        {
            var lo = CurrentQuestion?.ExplanatoryLO;
            if (lo == null)
                return;
            CanNavigate = false;
            TimerViewModel.StopTimer();
            await NavigationService.NavigateAsync("InActivePortraitPage", new NavigationParameters { { "LOItem", lo } });
            CanNavigate = true;
        }

        /// <summary>
        /// Back from the explanatory object: the quiz time goes on.
        /// </summary>
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters.GetNavigationMode() == NavigationMode.Back && QuizAnswer == null && Quiz != null)
            {
                TimerViewModel.ResumeTimer();
            }
        }

        /// <summary>
        /// The stored attempt as the server scored it, e.g. "2 / 3"; nothing when it was not
        /// recorded.
        /// </summary>
        public override async Task ShowQuizResultPopup()
        {
            var result = await _quizService.GetStudentQuizResultDetails(0, Quiz.QuizUserId);
            if (result?.Error == null || result.Error.ErrorCode != 0)
                return;
            // The reply may resume off the main thread; the popup is made and shown on it.
            await Device.InvokeOnMainThreadAsync(async () =>
            {
                var popup = new GeneralConfirmationPopup("نتيجة الاختبار", GeneralTextType.Default,
                    secondtext: string.Format("{0} / {1}", result.StudentDegree, result.QuizDegree),
                    secondtextcolor: Color.OrangeRed);
                await PopupNavigation.Instance.PushAsync(popup, false);
            });
        }
    }
}
