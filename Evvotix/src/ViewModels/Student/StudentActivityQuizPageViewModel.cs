/*
 * Runs a timed multiple-choice quiz for a student activity. Initialize records that the activity
 * has started and fetches the quiz. FetchQuizApi then sets up QuizViewModel, a 1-based Index and a
 * ten-minute countdown. The learner picks a choice with SelectChoiceItem, locks it with
 * ValidateAnswer and moves on with NextQuestion; many bound getters derive from Index,
 * IsValidating and QuizViewModel, so those setters raise changes for their dependents. Finishing,
 * by command or when the countdown runs out, stops the timer, scores the checked choices, submits
 * them, updates the item's progress and shows a score dialog. Leaving early opens an exit dialog
 * that either resumes the countdown or submits and goes back.
 */
#region

using Acr.UserDialogs;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Evvotix.DTO;
using Evvotix.Helpers;
using Evvotix.Models;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.LogService;
using Evvotix.Services.Interfaces.Student;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.UI.Views.Options;
using Xamarin.Forms;

#endregion

namespace Evvotix.ViewModels.Student
{
    /// <summary>
    /// Navigation, dialogs, RunSafe, CanNavigate, StartActivity, InsertFirstActivity and
    /// UpdateCurrentLOActivity are used here but not declared, so they come from
    /// BaseLOPageViewModel; this class adds the quiz flow on top of them.
    /// </summary>
    public class StudentActivityQuizPageViewModel : BaseLOPageViewModel
    {
        #region Constructors
        /// <summary>
        /// Commands are wired here. LastIndexQuizFinishCommand is the only one with a can-execute
        /// rule: through Prism's ObservesCanExecute it is re-evaluated when CanNavigate raises a
        /// change, so it turns off once FinishedQuizAsync sets CanNavigate to false.
        /// </summary>
        public StudentActivityQuizPageViewModel(INavigationService navigationService,
             IPageDialogService pageDialogService,
             IUserDialogs pageDialog,
             ISettingsService settingsService,
             ILOActivityService lOActivityService,
             IQuizService quizService,
             IDialogService dialogService,
             ILoadingPageService lodingPageService,
             ICloudLogService cloudLogService,
             ITrackEventsServices trackEventsServices
             ) : base(navigationService, pageDialogService, pageDialog, settingsService, lOActivityService, dialogService, lodingPageService, cloudLogService, trackEventsServices)
        {
            _quizService = quizService;
            this._dialogService = dialogService;
            // Right-to-left is the starting layout; Initialize switches to left-to-right only when
            // the item's subject contains "Eng".
            LOFlowDirection = FlowDirection.RightToLeft;
            NextQuestionCommand = new Command(() => NextQuestion());
            QuizFinishCommand = new Command(async () => await FinishedQuizAsync());
            SelectChoiceItemCommand = new Command<ChoiceViewModel>((item) => SelectChoiceItem(item));
            LastIndexQuizFinishCommand = new DelegateCommand(async () => await FinishedQuizAsync()).ObservesCanExecute(() => CanNavigate);
            ValidateAnswerCommand = new Command(() => ValidateAnswer());
            LOItemNavigateCommand = new Command(() => OnLOItemNavigate());
            ShowHintCommand = new Command(() => OnShowHint());
            CloseHintCommand = new Command(() => OnCloseHint());
            AppToolbarBackCommand = new Command(() => OnAppToolbarBack());
        }

        /// <summary>
        /// The toolbar back button goes through the same check as the hardware back button, so both
        /// paths pause the timer and ask before leaving.
        /// </summary>
        private void OnAppToolbarBack()
        {
            CanLeaveQuiz();
        }

        private void OnShowHint()
        {
            IsHintShownVisible = true;
        }
        /// <summary>
        /// Toggles rather than clearing, so invoking it while the hint is hidden shows the hint.
        /// </summary>
        private void OnCloseHint()
        {
            IsHintShownVisible = !IsHintShownVisible;
        }
        /// <summary>
        /// Opens the current question's explanatory item, passed under "LOItem". Lesson and Summary
        /// types go to LOPage, Video goes to LOVideoPage, and any other type leaves the page in
        /// place. The navigation task is not awaited.
        /// </summary>
        private void OnLOItemNavigate()
        {
            NavigationParameters NavigationParameters = new NavigationParameters();

            NavigationParameters.Add("LOItem", QuizViewModel.CurrentQuestion.ExplanatoryLO);
            if (QuizViewModel.CurrentQuestion.ExplanatoryLO.Type == (int)EResorceType.Lesson || QuizViewModel.CurrentQuestion.ExplanatoryLO.Type == (int)EResorceType.Summary)
            {
                NavigationService.NavigateAsync(EPageName.LOPage, NavigationParameters);
            }
            if (QuizViewModel.CurrentQuestion.ExplanatoryLO.Type == (int)EResorceType.Video)
            {
                NavigationService.NavigateAsync(EPageName.LOVideoPage, NavigationParameters);
            }
        }
        #endregion
        #region Props
        /// <summary>
        /// Hidden on the last question: with 5 questions, index 5 gives false and index 4 gives
        /// true. It reads the backing field, so it relies on Index's setter to raise its change.
        /// </summary>
        public bool NextArrowShow
        {
            get
            {
                if (QuizViewModel != null)
                {
                    if (index >= QuizViewModel.Quiz.ListQuestion.Count) return false;
                    else return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Hidden only on the first question; before a quiz is loaded it reports true.
        /// </summary>
        public bool PreviousArrowShow
        {
            get
            {
                if (QuizViewModel != null)
                {
                    if (index != 1) return true;
                    else return false;
                }
                return true;
            }
        }


        /// <summary>
        /// The getter is derived from Index alone: it is true when the last question is showing,
        /// that is, when Index equals the question count.
        /// </summary>
        public bool IsFinisihed
        {
            get
            {
                if (QuizViewModel?.Quiz != null)
                {
                    if (Index != QuizViewModel.Quiz.ListQuestion.Count) return false;
                    else return true;
                }
                return false;
            }
            set
            {
                if (isFinished == value)
                    return;

                isFinished = value;
                OnPropertyChanged(nameof(IsFinisihed));
            }
        }
        /// <summary>
        /// True only on the last question after its answer has been validated. The getter writes
        /// its result into lastIndexQuizFinish, and that stored value is what it returns while
        /// QuizViewModel is null.
        /// </summary>
        public bool LastIndexQuizFinish
        {
            get
            {
                if (QuizViewModel != null)
                {
                    if (Index == QuizViewModel.Quiz.ListQuestion.Count && IsValidating)
                        return lastIndexQuizFinish = true;
                    else return lastIndexQuizFinish = false;
                }
                return lastIndexQuizFinish;
            }
            set
            {
                if (lastIndexQuizFinish == value)
                    return;

                lastIndexQuizFinish = value;
                RaisePropertyChanged(nameof(LastIndexQuizFinish));
            }


        }
        /// <summary>
        /// IsValidating and IsQuestionAnswered go back to false for the next question.
        /// </summary>
        private void NextQuestion()
        {
            // Clears IsSelected on the question being left, before Index moves past it.
            QuizViewModel.CurrentQuestion.IsSelected = false;

            // Index and QuizViewModel.Index are kept equal. The question list is read at Index -
            // 1, so Index 1 means ListQuestion[0].
            Index += 1;
            QuizViewModel.Index = Index;
            IsValidating = false;
            IsQuestionAnswered = false;

            IsHintShownVisible = false;
        }

        /// <summary>
        /// Set by ValidateAnswer and reset by NextQuestion; while it is true, SelectChoiceItem
        /// ignores taps.
        /// </summary>
        public bool IsValidating
        {
            get { return isValidating; }
            set
            {
                if (isValidating == value)
                    return;

                isValidating = value;
                // LastIndexQuizFinish reads this value, so its change is raised as well.
                OnPropertyChanged(nameof(LastIndexQuizFinish));
                RaisePropertyChanged(nameof(IsValidating));
            }
        }

        /// <summary>
        /// Set by ValidateAnswer only when a choice is checked, and cleared by NextQuestion.
        /// </summary>
        public bool IsQuestionAnswered
        {
            get { return isQuestionAnswered; }
            set
            {
                if (isQuestionAnswered == value)
                    return;

                isQuestionAnswered = value;
                RaisePropertyChanged(nameof(IsQuestionAnswered));
            }
        }


        /// <summary>
        /// Marks the current question validated and selected even when nothing is checked.
        /// IsQuestionAnswered becomes true only if one of its choices has IsChecked set.
        /// </summary>
        private void ValidateAnswer()
        {
            IsValidating = true;
            QuizViewModel.CurrentQuestion.Validated = true;
            QuizViewModel.CurrentQuestion.IsSelected = true;
            if (QuizViewModel.CurrentQuestion.ListChoice.Where((c) => c.IsChecked == true).FirstOrDefault() != null)
            {
                IsQuestionAnswered = true;
            }
        }
        /// <summary>
        /// Shared by both finish commands and by the countdown. CanNavigate goes false first so
        /// LastIndexQuizFinishCommand turns off, and the timer stops so the countdown cannot start
        /// a second finish. The answer is then built, submitted through RunSafe, and the score
        /// dialog is shown from QuizAnswer.
        /// </summary>
        private async Task FinishedQuizAsync()
        {
            CanNavigate = false;
            timer.Stop();
            QuizAnswer = CalculateQuizAnswer();
            await RunSafe(SubmitQuizResult());
            ShowPopup();
            CanNavigate = false;
        }

        /// <summary>
        /// The score counts the questions with a checked choice flagged IsCorrectAnswer: 5
        /// questions with 3 correct picks gives QuizDegree 3. The answer list has one entry per
        /// checked choice of each question marked IsAnswered, and SelectChoiceItem leaves at most
        /// one checked per question. TimeSpent is the seconds since StartActivity, rounded to a
        /// whole number by Convert.ToInt32.
        /// </summary>
        private QuizAnswer CalculateQuizAnswer()
        {
            UserScore = QuizViewModel.Quiz.ListQuestion.Where((q) => q.ListChoice.Any((c) => c.IsCorrectAnswer && c.IsChecked)).Count();
            var UserAnswers = QuizViewModel.Quiz.ListQuestion.Where((q) => q.IsAnswered == true)
                .SelectMany((q) => q.ListChoice.Where((c) => c.IsChecked == true)
                .Select((c) => { return new QuestionAnswer { QuestionId = q.QuestionId, UserChoice = c.ChoiceId, CorrChoice = q.CorrectChoice }; })).ToList();

            quizAnswer = new QuizAnswer
            {
                QuizUserId = QuizViewModel.Quiz.QuizUserId,
                QuizDegree = UserScore,
                TimeSpent = Convert.ToInt32((DateTime.Now - StartActivity).TotalSeconds),
                ListQuestionsAnswer = UserAnswers
            };



            return quizAnswer;
        }

        /// <summary>
        /// Rounds toward positive infinity at the given number of decimal places: RoundUp(3.141, 2)
        /// gives ceiling(314.1) / 100 = 3.15.
        /// </summary>
        public double RoundUp(double input, int places)
        {
            double multiplier = Math.Pow(10, Convert.ToDouble(places));
            return Math.Ceiling(input * multiplier) / multiplier;
        }

        /// <summary>
        /// Returns at once after validation, so a validated pick cannot change. The loop compares
        /// each choice with the tapped item by reference, so the tapped choice becomes the only
        /// checked one. Every choice of the question at Index - 1 gets the question's CorrectChoice
        /// copied into Correct_Choice.
        /// </summary>
        private void SelectChoiceItem(ChoiceViewModel item)
        {
            if (IsValidating)
                return;

            QuizViewModel.CurrentUserChoice = item;
            QuizViewModel.CurrentQuestion.IsAnswered = true;
            // Correctness is decided by comparing ChoiceId with the question's CorrectChoice id.
            QuizViewModel.CurrentQuestion.IsCorrectChoice = item.ChoiceId == QuizViewModel.CurrentQuestion.CorrectChoice ? true : false;

            foreach (var c in QuizViewModel.Quiz.ListQuestion[Index - 1].ListChoice)
            {
                c.Correct_Choice = QuizViewModel.Quiz.ListQuestion[Index - 1].CorrectChoice;
                if (c == item)
                {
                    c.IsChecked = true;
                }
                else
                {
                    c.IsChecked = false;
                }
            }
        }

        /// <summary>
        /// Does nothing until an answer has been computed. The score reads as degree over question
        /// count, for example "3 / 5". dialogCount goes up before the dialog opens and comes down
        /// in CloseDialogCallbackAsync.
        /// </summary>
        private void ShowPopup()
        {
            if (QuizAnswer == null) return;
            var Parameters = new DialogParameters();
            Parameters.Add("Score", $"{QuizAnswer.QuizDegree} / {QuizViewModel.Quiz.ListQuestion.Count()}");

            dialogCount++;
            _dialogService?.ShowDialog(EPOPupType.QuizActivityFinishDialog, Parameters, CloseDialogCallbackAsync);


        }
        /// <summary>
        /// async void so that it fits the dialog service's Action&lt;IDialogResult&gt; callback. A
        /// dialog exception is only written to the console and leaves dialogCount unchanged.
        /// Otherwise a "Close" key in the result sends the user back from the quiz page.
        /// </summary>
        private async void CloseDialogCallbackAsync(IDialogResult result)
        {
            if (result.Exception != null)
            {
                var e = result.Exception;
                Console.WriteLine("Dialog failed. " + (e.InnerException ?? e).Message);
            }
            else
            {
                if (result.Parameters.ContainsKey("Close"))
                {
                    await NavigationService.GoBackAsync();
                }
                dialogCount--;
            }
        }
        /// <summary>
        /// Handles the exit dialog opened by CanLeaveQuiz, which had paused the timer. "Stay"
        /// restarts counting from the current TimeLeft. "Exist" scores whatever was answered,
        /// submits it and goes back without showing the score dialog. dialogCount is released only
        /// when no exception came back.
        /// </summary>
        private async void CloseExistDialogCallbackAsync(IDialogResult result)
        {
            if (result.Exception != null)
            {
                var e = result.Exception;
                Console.WriteLine("Dialog failed. " + (e.InnerException ?? e).Message);
            }
            else
            {
                if (result.Parameters.ContainsKey("Stay"))
                {
                    ResumeTimer();
                }
                if (result.Parameters.ContainsKey("Exist"))
                {
                    IsFinisihed = true;
                    if (QuizViewModel != null) QuizAnswer = CalculateQuizAnswer();
                    await SubmitQuizResult();
                    await NavigationService.GoBackAsync();

                }
                dialogCount--;
            }
        }

        /// <summary>
        /// Needs QuizAnswer to be set. On success, StudentPoints becomes the degree and Progress
        /// becomes a whole percentage. For example, 1 of 8 gives 12.5, stays 12.5 after the
        /// one-place round and becomes 13 after the away-from-zero round; 2 of 3 gives 66.67, then
        /// 66.7, then 67. The updated item is passed to UpdateCurrentLOActivity. Any other error
        /// code is stored in ValidationError and its message is shown in an alert.
        /// </summary>
        private async Task SubmitQuizResult()
        {
            if (QuizAnswer == null) return;
            Error submit = await _quizService.SUBMITQUIZANSWER(QuizAnswer, Listactivity.StudentActivityId);
            if (submit.ErrorCode == (int)Enums.EError.Successful)
            {
                PassedLOItem.StudentPoints = Convert.ToDouble(QuizAnswer.QuizDegree);
                // The double cast keeps 1 / 8 from being truncated to 0 by integer division.
                double percentage = Math.Round((double)QuizAnswer.QuizDegree / QuizViewModel.Quiz.ListQuestion.Count * 100, 1);
                double answer = Math.Round(percentage, MidpointRounding.AwayFromZero);
                PassedLOItem.Progress = Convert.ToInt32(answer);
                await UpdateCurrentLOActivity(PassedLOItem, -1);
            }

            if (submit.ErrorCode != (int)Enums.EError.Successful)
            {
                ValidationError = new ValidationErrorViewModel(submit.ErrorCode, submit.ErrorMessage, true);
                await DialogService.DisplayAlertAsync("خطا في تسجيل الاختبار", ValidationError.ErrorMessage, "حسنا");
            }
        }
        #endregion
        #region Command
        /// <summary>
        /// Each command property skips equal values and raises a change only on a real replacement;
        /// the constructor assigns all of them.
        /// </summary>
        public ICommand NextQuestionCommand
        {
            get { return nextQuestionCommand; }
            set
            {
                if (object.Equals(nextQuestionCommand, value))
                    return;

                nextQuestionCommand = value;
                OnPropertyChanged(nameof(NextQuestionCommand));
            }
        }
        public ICommand QuizFinishCommand
        {
            get { return quizFinish; }
            set
            {
                if (object.Equals(quizFinish, value))
                    return;

                quizFinish = value;
                OnPropertyChanged(nameof(QuizFinishCommand));
            }
        }

        public ICommand SelectChoiceItemCommand
        {
            get { return selectChoiceItemCommand; }
            set
            {
                if (object.Equals(selectChoiceItemCommand, value))
                    return;

                selectChoiceItemCommand = value;
                OnPropertyChanged(nameof(SelectChoiceItemCommand));
            }
        }


        public DelegateCommand LastIndexQuizFinishCommand
        {
            get { return lastIndexQuizFinishCommand; }
            set
            {
                if (object.Equals(lastIndexQuizFinishCommand, value))
                    return;

                lastIndexQuizFinishCommand = value;
                OnPropertyChanged(nameof(LastIndexQuizFinishCommand));
            }
        }

        public ICommand ValidateAnswerCommand
        {
            get { return validateAnswerCommand; }
            set
            {
                if (object.Equals(validateAnswerCommand, value))
                    return;

                validateAnswerCommand = value;
                OnPropertyChanged(nameof(ValidateAnswerCommand));
            }
        }


        public ICommand LOItemNavigateCommand
        {
            get { return lOItemNavigateCommand; }
            set
            {
                if (object.Equals(lOItemNavigateCommand, value))
                    return;

                lOItemNavigateCommand = value;
                OnPropertyChanged(nameof(LOItemNavigateCommand));
            }
        }

        public ICommand ShowHintCommand
        {
            get { return showHintCommand; }
            set
            {
                if (object.Equals(showHintCommand, value))
                    return;

                showHintCommand = value;
                OnPropertyChanged(nameof(ShowHintCommand));
            }
        }

        public ICommand CloseHintCommand
        {
            get { return closeHintCommand; }
            set
            {
                if (object.Equals(closeHintCommand, value))
                    return;

                closeHintCommand = value;
                OnPropertyChanged(nameof(CloseHintCommand));
            }
        }

        public ICommand AppToolbarBackCommand
        {
            get { return appToolbarBackCommand; }
            set
            {
                if (object.Equals(appToolbarBackCommand, value))
                    return;

                appToolbarBackCommand = value;
                OnPropertyChanged(nameof(AppToolbarBackCommand));
            }
        }


        #endregion
        #region Helper Fields And Prop
        private readonly IQuizService _quizService;
        /// <summary>
        /// The item whose points and progress SubmitQuizResult updates. It comes from the "LOItem"
        /// parameter or is built from the "QuizActivity" parameter.
        /// </summary>
        private LOItem PassedLOItem { get; set; }
        /// <summary>
        /// Supplies the quiz id to fetch and the student activity id used on submit, and is handed
        /// back to the previous page on navigation away.
        /// </summary>
        private Listactivity Listactivity { get; set; }
        /// <summary>
        /// Status of PassedLOItem as it was when Initialize ran.
        /// </summary>
        private int PreviousStatus { get; set; }
        /// <summary>
        /// Number of this page's dialogs still open; CanLeaveQuiz opens the exit dialog only when
        /// it is zero.
        /// </summary>
        private int dialogCount;


        private FlowDirection _flowDirection;
        public FlowDirection LOFlowDirection { get => _flowDirection; set { if (_flowDirection == value) return; _flowDirection = value; RaisePropertyChanged(nameof(LOFlowDirection)); } }

        #region Quesion


        #region Timer

        private ICommand nextQuestionCommand;

        private ICommand quizFinish;

        private ICommand selectChoiceItemCommand;

        private DelegateCommand lastIndexQuizFinishCommand;

        private ICommand validateAnswerCommand;

        private ICommand lOItemNavigateCommand;

        private ICommand showHintCommand;

        private ICommand closeHintCommand;

        private ICommand appToolbarBackCommand;

        private TimerViewModel _timerViewModel;

        /// <summary>
        /// timerViewModel and TimerViewModel share _timerViewModel, and assigning through either
        /// one raises change notifications for both names.
        /// </summary>
        private TimerViewModel timerViewModel
        {
            get
            {
                return _timerViewModel;
            }
            set
            {
                if (object.Equals(_timerViewModel, value))
                    return;

                _timerViewModel = value;
                OnPropertyChanged(nameof(TimerViewModel));
                OnPropertyChanged(nameof(timerViewModel));
            }
        }

        private TimerViewModel TimerViewModel
        {
            get
            {
                return timerViewModel;
            }
            set
            {
                if (object.Equals(TimerViewModel, value))
                    return;

                timerViewModel = value;
                RaisePropertyChanged(nameof(TimerViewModel));
            }
        }

        /// <summary>
        /// Replacing the quiz raises changes for every getter that derives from it, before the
        /// notification for QuizViewModel itself.
        /// </summary>
        public QuizQuizViewModel QuizViewModel
        {
            get { return quizViewModel; }

            set
            {
                if (object.Equals(quizViewModel, value))
                    return;



                quizViewModel = value;
                OnPropertyChanged(nameof(CurrentQuestionBullet));
                OnPropertyChanged(nameof(NextArrowShow));
                OnPropertyChanged(nameof(PreviousArrowShow));
                OnPropertyChanged(nameof(IsFinisihed));
                OnPropertyChanged(nameof(LastIndexQuizFinish));

                RaisePropertyChanged(nameof(QuizViewModel));
            }
        }

        public QuizAnswer QuizAnswer
        {
            get => quizAnswer; set
            {
                if (object.Equals(quizAnswer, value))
                    return;



                quizAnswer = value;
                RaisePropertyChanged(nameof(QuizAnswer));
            }
        }

        /// <summary>
        /// 0 until a quiz loads. The setter raises changes for every getter that reads Index or its
        /// field, plus the current-question names the view binds to.
        /// </summary>
        public int Index
        {
            get { return index; }
            set
            {
                if (index == value) return;

                index = value;
                OnPropertyChanged(nameof(PreviousArrowShow));
                OnPropertyChanged(nameof(IsFinisihed));
                RaisePropertyChanged(nameof(Index));
                RaisePropertyChanged("CurrentQuestion");
                RaisePropertyChanged("CurrentQuestionText");
                RaisePropertyChanged("CurrentChoiceList");
                RaisePropertyChanged(nameof(NextArrowShow));
                RaisePropertyChanged(nameof(LastIndexQuizFinish));
                RaisePropertyChanged(nameof(IsValidating));
                RaisePropertyChanged(nameof(CurrentQuestionBullet));
            }
        }
        private QuizQuizViewModel quizViewModel;
        private Evvotix.Models.QuizAnswer quizAnswer;
        private int index;
        private bool _IsHintShownVisible;
        private bool isFinished;
        private bool lastIndexQuizFinish;
        private bool isValidating;
        private bool isQuestionAnswered;
        public bool IsHintShownVisible
        {
            get
            {
                return _IsHintShownVisible;
            }
            set
            {
                if (_IsHintShownVisible == value)
                {
                    return;
                }
                _IsHintShownVisible = value;
                RaisePropertyChanged(nameof(IsHintShownVisible));
            }
        }

        /// <summary>
        /// True when the entry at Index - 1 is the same object as QuizViewModel.CurrentQuestion. It
        /// reads QuizViewModel without a null check, so QuizViewModel must be set before this
        /// getter runs; until Quiz is set, it returns the stored field.
        /// </summary>
        public bool CurrentQuestionBullet
        {
            get
            {
                if (QuizViewModel.Quiz != null)
                {
                    if (this.QuizViewModel.Quiz.ListQuestion[Index - 1] != this.QuizViewModel.CurrentQuestion)
                        return false;
                    else return true;
                }
                return currentQuestionBullet;
            }
            set
            {
                if (currentQuestionBullet == value) return;
                currentQuestionBullet = value;
                RaisePropertyChanged(nameof(CurrentQuestionBullet));
            }
        }

        bool currentQuestionBullet;
        #endregion
        #region Score
        private int userScore;



        public int UserScore
        {
            get { return userScore; }
            set
            {
                if (userScore == value) return;
                userScore = value;
                OnPropertyChanged(nameof(UserScore));
            }
        }

        /// <summary>
        /// Remaining seconds of the countdown, and the running timer, which is replaced on each
        /// start and resume.
        /// </summary>
        private double timeLeft = 0;
        private NaiveTimer timer;

        /// <summary>
        /// The three display strings are computed from TimeLeft, so its setter raises TTime,
        /// MinintLeft and SecondLeft as well.
        /// </summary>
        public double TimeLeft
        {
            get { return timeLeft; }
            set
            {
                if (timeLeft == value) return;
                timeLeft = value;
                OnPropertyChanged(nameof(TTime));
                RaisePropertyChanged(nameof(TimeLeft));
                RaisePropertyChanged(nameof(MinintLeft));
                RaisePropertyChanged(nameof(SecondLeft));

            }
        }
        /// <summary>
        /// Shows the minutes and seconds components without padding: 600 seconds shows "Min:10 -
        /// Sec :0", and 75 seconds shows "Min:1 - Sec :15".
        /// </summary>
        public string TTime
        {
            get
            {
                return $"Min:{TimeSpan.FromSeconds(TimeLeft).Minutes} - Sec :{ TimeSpan.FromSeconds(TimeLeft).Seconds}";
            }
        }

        public string MinintLeft
        {
            get
            {

                return $"{TimeSpan.FromSeconds(TimeLeft).Minutes}";
            }
        }
        public string SecondLeft
        {
            get
            {

                return $"{TimeSpan.FromSeconds(TimeLeft).Seconds}";
            }
        }

        /// <summary>
        /// This is the quiz duration. TimeLeft starts from it and the tick check counts it down.
        /// </summary>
        private TimeSpan maxTime = TimeSpan.FromMinutes(10);

        /// <summary>
        /// Tick length. HandleTimerTick subtracts its TotalSeconds, so both the ticks and TimeLeft
        /// are counted in seconds.
        /// </summary>
        private TimeSpan interval = TimeSpan.FromSeconds(1);

        /// <summary>
        /// Starts a full countdown from maxTime, which is 600 seconds.
        /// </summary>
        void StartTimer()
        {

            TimeLeft = maxTime.TotalSeconds;
            timer = new NaiveTimer(interval);
            timer.Start(HandleTimerTick);


        }

        /// <summary>
        /// Keeps TimeLeft unchanged and starts a new timer from that value.
        /// </summary>
        void ResumeTimer()
        {
            timer = new NaiveTimer(interval);
            timer.Start(HandleTimerTick);


        }
        /// <summary>
        /// Called by CanLeaveQuiz to pause the countdown while the exit dialog is open.
        /// </summary>
        void StopTimer()
        {
            timer.Stop();
        }

        /// <summary>
        /// The quiz ends when the remaining TimeLeft runs out, so a timer made again on resume goes
        /// on from where it paused; an uninterrupted run ends on tick 600. TimeLeft is still
        /// decremented on that final tick.
        /// </summary>
        void HandleTimerTick(int ticks)
        {
            // With 1-second ticks this check passes when TimeLeft is 1, since 1 - 1 is 0.
            if (TimeLeft - interval.TotalSeconds <= 0)
            {
                timer.Stop();
                EndTimeExcuteFinshQuiz();
            }

            TimeLeft -= interval.TotalSeconds;
        }

        /// <summary>
        /// Runs the finish on the main thread through Device.BeginInvokeOnMainThread, because it
        /// updates bound properties and opens dialogs. The tick returns without waiting for it.
        /// </summary>
        private void EndTimeExcuteFinshQuiz()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                await FinishedQuizAsync();
            });
        }
        #endregion
        #endregion

        #region OnStart
        /// <summary>
        /// Two parameter keys are handled. "LOItem" uses the item as passed; "QuizActivity" builds
        /// the item from the activity and fetches its quiz. In both cases the activity start is
        /// recorded through InsertFirstActivity. If that returns a response, the item takes the
        /// activity id and its status moves to InProgress unless it is already Done. Only the
        /// "QuizActivity" path loads questions and starts the timer.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            if (parameters.ContainsKey("LOItem"))
            {
                PassedLOItem = parameters.GetValue<LOItem>("LOItem");
                PreviousStatus = PassedLOItem.Status;
                var firstStartActivityResponse = await InsertFirstActivity(CurrentLOItem);
                if (firstStartActivityResponse != null)
                {
                    CurrentLOItem.AcitvityId = firstStartActivityResponse.ActivityId;
                    CurrentLOItem.Status = CurrentLOItem.Status == (int)Enums.EResourceUserStatus.Done ? CurrentLOItem.Status : (int)Enums.EResourceUserStatus.InProgress;
                }
            }
            if (parameters.ContainsKey("QuizActivity"))
            {
                Listactivity = parameters.GetValue<Listactivity>("QuizActivity");
                if (Listactivity != null)
                {
                    PassedLOItem = new LOItem(Listactivity);
                }
                PreviousStatus = PassedLOItem.Status;
                var firstStartActivityResponse = await InsertFirstActivity(CurrentLOItem);
                if (firstStartActivityResponse != null)
                {
                    CurrentLOItem.AcitvityId = firstStartActivityResponse.ActivityId;
                    CurrentLOItem.Status = CurrentLOItem.Status == (int)Enums.EResourceUserStatus.Done ? CurrentLOItem.Status : (int)Enums.EResourceUserStatus.InProgress;
                }
                await RunSafe(FetchQuizApi(Listactivity.QuizOrHomeworkId));

            }
            // The subject decides the layout direction: a subject containing "Eng" is laid out
            // left to right and all others right to left. An empty subject keeps the direction set
            // in the constructor.
            if (string.IsNullOrEmpty(PassedLOItem.Subject)) return;
            LOFlowDirection = PassedLOItem.Subject.Contains("Eng") ? FlowDirection.LeftToRight : FlowDirection.RightToLeft;

        }

        /// <summary>
        /// Builds an event attribute dictionary from the activity fields and the stored user id,
        /// with the action "AnswerQuiz".
        /// </summary>
        private void TrackTeacherQuiz(Listactivity activity)
        {
            var eventAttributes = new Dictionary<string, string>
                          {
                              { "StudentId", SettingsService.UserIdSetting },
                              { "QuizId", activity.QuizOrHomeworkId.ToString()},
                              { "SubjectId", activity.Subject},
                              { "SubjectName", activity.SubjectName },
                              { "LessonId", activity.LessonId.ToString() },
                              { "LessonName", activity.LessonName },
                              { "Action", "AnswerQuiz" }
                          };

        }

        /// <summary>
        /// A null quiz, or one with QuizId 0, shows an unavailable alert and goes back. The quiz is
        /// set up only when it has a non-zero id and a successful error code. If it has a non-zero
        /// id but another error code, no quiz is set and no timer starts.
        /// </summary>
        private async Task FetchQuizApi(int quizId)
        {
            var newQuiz = await _quizService.GetSpecificQuiz(quizId);
            if (newQuiz == null)
            {
                await DialogService.DisplayAlertAsync("عفوا ... بيانات هذا الاختبار غير متاحة الان", "سوف يتم اضافة بيانات لهذا الاختبار قريبا", "حسنا");
                await NavigationService.GoBackAsync();
            }
            if (newQuiz != null && newQuiz.QuizId == 0)
            {
                await DialogService.DisplayAlertAsync("عفوا ... بيانات هذا الاختبار غير متاحة الان", "سوف يتم اضافة بيانات لهذا الاختبار قريبا", "حسنا");
                await NavigationService.GoBackAsync();
            }
            if (newQuiz != null && newQuiz.QuizId != 0 && newQuiz.Error.ErrorCode == (int)Enums.EError.Successful)
            {

                QuizViewModel = new QuizQuizViewModel();
                QuizViewModel.Quiz = newQuiz;
                QuizAnswer = new QuizAnswer(newQuiz.QuizUserId);
                // Index is set after QuizViewModel and its Quiz because the Index setter raises
                // getters that read QuizViewModel.Quiz directly.
                Index = 1;
                QuizViewModel.Index = Index;
                StartTimer();
            }
        }
        #endregion

        /// <summary>
        /// Returns false once the last question is showing, and true otherwise. It opens the exit
        /// dialog and pauses the timer only when none of this page's dialogs is open, so repeated
        /// back presses do not stack exit dialogs.
        /// </summary>
        private bool CanLeaveQuiz()
        {
            if (IsFinisihed) return false;
            if (dialogCount == 0)
            {

                dialogCount++;
                StopTimer();
                _dialogService?.ShowDialog(EPOPupType.QuizActivityExitDialog, CloseExistDialogCallbackAsync);
            }
            return true;
        }

        public virtual bool OnBackButtonPressed()
        {
            return CanLeaveQuiz();
        }


        /// <summary>
        /// The activity is handed back to the previous page through the navigation parameters, and
        /// marked answered when a loaded quiz is left backwards (not for its lesson page).
        /// </summary>
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            if (QuizViewModel != null && parameters.GetNavigationMode() == NavigationMode.Back)
                Listactivity.IsQuizAnswered = true;
            // The activity is added under "QuizActivity" in every navigation mode, not only when
            // going back.
            parameters.Add("QuizActivity", Listactivity);

        }
        #endregion
    }

}
