/*
 * Runs a timed multiple-choice quiz for the current learning item. On initialize it registers the
 * activity, loads the quiz from the quiz service, wraps the questions in a collection with an
 * iterator, and starts a timer that is handed the finish command. Selecting, validating and
 * advancing change the current QuestionViewModel and its choices, with ValidatingMood switching
 * between answering and reviewing. Finishing stops the timer, builds a QuizAnswer, submits it,
 * then writes points, progress and status to the learning item and goes back, where the result
 * popup appears. Every DelegateCommand is gated by CanNavigate, which handlers clear while they
 * run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using Mapster;
using Prism;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Evvotix.DTO;
using Evvotix.Models;
using Evvotix.Models.Enums;
using Evvotix.ViewModels.Design.Iterator;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.LogService;
using Evvotix.Services.Interfaces.Student;
using Evvotix.Views.PopUps;
using Xamarin.Forms;
namespace Evvotix.ViewModels.Student
{
    /// <summary>
    /// Two shared fields steer the flow: QuizSubmitResponse decides whether finishing submits again
    /// and whether leaving needs a warning, and QuizAnswer decides whether leaving shows the result
    /// popup.
    /// </summary>
    public class BaseQuizViewModel : BaseLOPageViewModel
    {///////////////////////////////////////////
     ////////@@// Constructor //@@/////////////
     ///////////////////////////////////////
        public BaseQuizViewModel(INavigationService navigationService, IPageDialogService pageDialogService, IUserDialogs pageDialog
                                , ISettingsService settingsService, ILOActivityService lOActivityService
                                , IQuizService quizService, IDialogService dialogService, ILoadingPageService lodingPageService
                                , ICloudLogService cloudLogService, ITrackEventsServices trackEventsServices)
                                : base(navigationService, pageDialogService, pageDialog, settingsService, lOActivityService, dialogService
                                , lodingPageService, cloudLogService, trackEventsServices)
        {
            _quizService = quizService;
            _dialogService = dialogService;
            TimerViewModel = new TimerViewModel();
            // ObservesCanExecute re-evaluates each command whenever CanNavigate raises a property
            // change, so the bound controls are disabled while a handler has CanNavigate set to
            // false.
            SelectChoiceItemCommand = new DelegateCommand<ChoiceViewModel>((item) => SelectChoiceItemHandler(item)).ObservesCanExecute(() => CanNavigate);
            NextQuestionCommand = new DelegateCommand(() => NextQuestionHandler()).ObservesCanExecute(() => CanNavigate);
            ValidateAnswerCommand = new DelegateCommand(() => ValidateAnswerHandler()).ObservesCanExecute(() => CanNavigate);
            // QuizFinishCommand and RefreshSubmitCommand share one handler. The same command
            // object is also passed to the timer in ApplyQuizInitializeFlow, so the timer and the
            // finish button take one path.
            QuizFinishCommand = new DelegateCommand(async () => await QuizFinishHandler()).ObservesCanExecute(() => CanNavigate);
            RefreshSubmitCommand = new DelegateCommand(async () => await QuizFinishHandler()).ObservesCanExecute(() => CanNavigate);
            RequestNewQuizCommand = new DelegateCommand(async () => await RequestNewHandler()).ObservesCanExecute(() => CanNavigate);
            ExistQuizCommand = new DelegateCommand(async () => await ExistQuizHandler()).ObservesCanExecute(() => CanNavigate);
            StayAfterWarningCommand = new DelegateCommand(() => StayAfterWarningHandler()).ObservesCanExecute(() => CanNavigate);
            ExistAfterWarningCommand = new DelegateCommand(async () => await ExistAfterWarningHandler()).ObservesCanExecute(() => CanNavigate);
            // This is a plain Xamarin Command, not a DelegateCommand, so it does not observe
            // CanNavigate and the toolbar back stays enabled during handlers.
            AppToolbarBackCommand = new Command(() => OnAppToolbarBack());
            // This starts as a fresh Error rather than null. QuizFinishHandler treats any
            // ErrorCode other than 0 as not yet submitted.
            QuizSubmitResponse = new Error();
        }
        ///////////////////////////////////////////
        ////////@@// protected Members //@@//////
        /////////////////////////////////////////
        protected readonly IQuizService _quizService;
        /// <summary>
        /// Passed with the answer to SUBMITQUIZANSWER. This class only reads it.
        /// </summary>
        protected int StudentActivityId;
        private IDialogService dialogService;
        private TimerViewModel timerViewModel;
        private int currentIndex;
        private bool quizEnd;
        private bool validatingCurrentQuestion;
        private QuizAnswer quizAnswer;
        /// <summary>
        /// Holds the reply of the last answer submission. ErrorCode 0 means it succeeded. After
        /// that, finishing skips resubmission, and CanLeaveQuiz lets the user leave without a
        /// warning.
        /// </summary>
        private Error QuizSubmitResponse;
        /// <summary>
        /// Number of questions answered correctly, recomputed by CalculateQuizAnswer and reset to 0
        /// for a new attempt.
        /// </summary>
        private int UserScore;
        /// <summary>
        /// Result of the last learning-item update. It decides between the retry popup and
        /// navigating back in QuizFinishHandler.
        /// </summary>
        private bool IsLOActivityUpdated;
        private Iterator<QuestionViewModel> questionIterator;
        private QuestionCollectionPattern questionCollection;
        private QuizViewModel quiz;
        private QuestionViewModel currentQuestion;
        private DelegateCommand<ChoiceViewModel> selectChoiceItemCommand;
        private DelegateCommand nextQuestionCommand;
        private DelegateCommand validateAnswerCommand;
        private DelegateCommand quizFinishCommand;
        private DelegateCommand refreshSubmitCommand;
        private DelegateCommand requestNewQuizCommand;
        private DelegateCommand existQuizCommand;
        private DelegateCommand stayAfterWarningCommand;
        private DelegateCommand existAfterWarningCommand;
        private ICommand appToolbarBackCommand;
        protected IDialogService _dialogService
        {
            get => dialogService;
            set
            {
                if (object.Equals(dialogService, value))
                    return;
                dialogService = value;
                RaisePropertyChanged("_dialogService");
            }
        }
        ///////////////////////////////////////////////
        ////////@@// Public Properties //@@//////////
        /////////////////////////////////////////////
        public TimerViewModel TimerViewModel
        {
            get => timerViewModel;
            set { SetProperty(ref timerViewModel, value); }
        }

        #region result properties
        /// <summary>
        /// Mirrors the iterator's index for binding. It raises a change only when the value
        /// differs.
        /// </summary>
        public int CurrentQuestionIndex { 
            get => currentIndex;
            set
            {
                if (currentIndex == value)
                    return;
                currentIndex = value;
                RaisePropertyChanged("CurrentQuestionIndex");
            }

        }
        public bool QuizEnd  {
            get => quizEnd;
            set
            {
                if (quizEnd == value)
                    return;
                quizEnd = value;
                RaisePropertyChanged("QuizEnd");
            }

        }
        /// <summary>
        /// True while the current question shows its validation. While it is set,
        /// SelectChoiceItemHandler ignores taps, so a reviewed answer cannot be changed.
        /// </summary>
        public bool ValidatingMood
        {
            get => validatingCurrentQuestion;
            set
            {
                if (validatingCurrentQuestion == value)
                    return;
                validatingCurrentQuestion = value;
                RaisePropertyChanged("ValidatingMood");
            }
        }
        /// <summary>
        /// Non-null once an answer has been calculated. OnNavigatedFrom uses this to decide whether
        /// to show the result popup.
        /// </summary>
        public QuizAnswer QuizAnswer
        {
            get => quizAnswer;
            set { SetProperty(ref quizAnswer, value); }
        }
        #endregion
        public Iterator<QuestionViewModel> QuestionIterator
        {
            get => questionIterator;
            set
            {
                if (object.Equals(QuestionIterator, value))
                    return;
                questionIterator = value;
                RaisePropertyChanged("QuestionIterator");
            }
        }
        public QuestionCollectionPattern QuestionCollection
        {
            get => questionCollection;
            set { SetProperty(ref questionCollection, value); }
        }
        public QuizViewModel Quiz
        {
            get => quiz;
            set { SetProperty(ref quiz, value); }
        }
        public QuestionViewModel CurrentQuestion
        {
            get => currentQuestion;
            set
            {
                if (object.Equals(currentQuestion, value))
                    return;
                currentQuestion = value;
                RaisePropertyChanged("CurrentQuestion");
            }
        }
        public DelegateCommand<ChoiceViewModel> SelectChoiceItemCommand
        {
            get => selectChoiceItemCommand;
            set
            {
                if (object.Equals(SelectChoiceItemCommand, value))
                    return;
                selectChoiceItemCommand = value;
                RaisePropertyChanged("SelectChoiceItemCommand");
            }
        }
        public DelegateCommand NextQuestionCommand
        {
            get => nextQuestionCommand;
            set
            {
                if (object.Equals(nextQuestionCommand, value))
                    return;
                nextQuestionCommand = value;
                RaisePropertyChanged("NextQuestionCommand");
            }
        }
        public DelegateCommand ValidateAnswerCommand
        {
            get => validateAnswerCommand;
            set
            {
                if (object.Equals(validateAnswerCommand, value))
                    return;
                validateAnswerCommand = value;
                RaisePropertyChanged("ValidateAnswerCommand");
            }
        }
        public DelegateCommand QuizFinishCommand
        {
            get => quizFinishCommand;
            set
            {
                if (object.Equals(quizFinishCommand, value))
                    return;
                quizFinishCommand = value;
                RaisePropertyChanged("QuizFinishCommand");
            }
        }

        public DelegateCommand RefreshSubmitCommand
        {
            get => refreshSubmitCommand;
            set
            {
                if (object.Equals(refreshSubmitCommand, value))
                    return;
                refreshSubmitCommand = value;
                RaisePropertyChanged("RefreshSubmitCommand");
            }
        }

        public DelegateCommand RequestNewQuizCommand
        {
            get => requestNewQuizCommand;
            set
            {
                if (object.Equals(requestNewQuizCommand, value))
                    return;
                requestNewQuizCommand = value;
                RaisePropertyChanged("RequestNewQuizCommand");
            }
        }
        public DelegateCommand ExistQuizCommand
        {
            get => existQuizCommand;
            set
            {
                if (object.Equals(existQuizCommand, value))
                    return;
                existQuizCommand = value;
                RaisePropertyChanged("ExistQuizCommand");
            }
        }
        public DelegateCommand StayAfterWarningCommand
        {
            get => stayAfterWarningCommand;
            set
            {
                if (object.Equals(stayAfterWarningCommand, value))
                    return;
                stayAfterWarningCommand = value;
                RaisePropertyChanged("StayAfterWarningCommand");
            }
        }
        public DelegateCommand ExistAfterWarningCommand
        {
            get => existAfterWarningCommand;
            set
            {
                if (object.Equals(existAfterWarningCommand, value))
                    return;
                existAfterWarningCommand = value;
                RaisePropertyChanged("ExistAfterWarningCommand");
            }
        }

        #region AppToolBar
        public ICommand AppToolbarBackCommand
        {
            get => appToolbarBackCommand;
            set
            {
                if (object.Equals(appToolbarBackCommand, value))
                    return;
                appToolbarBackCommand = value;
                RaisePropertyChanged("AppToolbarBackCommand");
            }
        }
        #endregion
        /////////////////////////////////////////////
        //////@@// Command Handler  //@@ /////////
        ////////////////////////////////////////////
        private void ValidateAnswerHandler()
        {
            // Each handler clears CanNavigate first, so repeated taps are rejected while the flags
            // are updated.
            try
            {
                // Without a loaded quiz this returns with CanNavigate still false, which keeps
                // every DelegateCommand disabled.
                if (Quiz == null)
                {
                    CanNavigate = false;
                    return;
                }
                CanNavigate = false;
                // The quiz is treated as ended when the iterator's index equals the number of
                // questions in the collection.
                if (QuestionIterator.currentIndex() == QuestionCollection.QuestionList.Count)
                {
                    QuizEnd = true;
                    CurrentQuestion.IsSelected = true;
                }
                // For an unanswered question, the correct choice gets Correct_Choice set, so
                // review mode can still show the right answer.
                if (!CurrentQuestion.IsAnswered)
                {
                    ChoiceViewModel choiceViewModel = CurrentQuestion.ListChoice.Where<ChoiceViewModel>(c => c.ChoiceId == CurrentQuestion.CorrectChoice).FirstOrDefault<ChoiceViewModel>();
                    choiceViewModel.Correct_Choice = CurrentQuestion.CorrectChoice;
                }
                ValidatingMood = true;
                CurrentQuestion.Validated = true;
                // Only the checked choice, if there is one, is flagged as answered. That lets the
                // view tell the student's pick apart from the revealed correct choice.
                ChoiceViewModel checkedChoice = CurrentQuestion.ListChoice
              .Where<ChoiceViewModel>(c => c.IsChecked)
              .FirstOrDefault<ChoiceViewModel>();
                if (checkedChoice != null)
                    checkedChoice.IsQuestionAnswered = true;
                CanNavigate = true;
            }
            catch (Exception ex)
            {
                // The thrown exception is wrapped in a fixed message. The original text and the
                // quiz position go into the log data.
                var ex2 = new Exception("Failed at Quiz ValidateAnswerHandler");
                Dictionary<string, string> dataDic = new Dictionary<string, string>();
                dataDic.Add("Exception Message", ex.ToString());
                // The question count is logged only when the list has entries. The else branch
                // logs the same fields without it.
                if (Quiz != null && Quiz.ListQuestion != null && Quiz.ListQuestion.Count > 0)
                {
                    dataDic.Add("Quiz Id", Quiz.QuizId.ToString());
                    dataDic.Add("Quiz Questions", Quiz.ListQuestion.Count.ToString());
                    dataDic.Add("Current Questions Index", this.CurrentQuestionIndex.ToString());
                    dataDic.Add("Current Questions Text", this.CurrentQuestion.QuestionText);
                }
                else
                {
                    dataDic.Add("Quiz Id", Quiz.QuizId.ToString());
                    dataDic.Add("Current Questions Index", this.CurrentQuestionIndex.ToString());
                    dataDic.Add("Current Questions Text", this.CurrentQuestion.QuestionText);
                }
                this._cloudLogService.LogError(ex2, dataDic);
            }
        }

        /// <summary>
        /// The iterator is advanced before hasNext is checked, so the visible question changes only
        /// when the iterator reports another one.
        /// </summary>
        private void NextQuestionHandler()
        {
            CanNavigate = false;
            QuestionIterator.next();
            if (QuestionIterator.hasNext())
            {
                // The outgoing question is marked as selected first. The loop below then
                // recomputes IsSelected for every question, so only the new current one stays
                // true.
                this.CurrentQuestion.IsSelected = true;
                // This toggles rather than clears the flag. On the usual path
                // ValidateAnswerHandler has just set it to true, so this returns it to false for
                // the new question.
                ValidatingMood = !ValidatingMood;
                this.CurrentQuestionIndex = this.QuestionIterator.currentIndex();
                this.CurrentQuestion = this.QuestionIterator.current();
                foreach (QuestionViewModel question in this.QuestionCollection.QuestionList)
                    question.IsSelected = question.QuestionId == this.CurrentQuestion.QuestionId;
            }
            CanNavigate = true;
        }
        private void SelectChoiceItemHandler(ChoiceViewModel item)
        {
            CanNavigate = false;
            // In validating mode the tap is ignored and only CanNavigate is restored.
            if (ValidatingMood)
            {
                CanNavigate = true;
            }
            else
            {
                this.CurrentQuestion.IsAnswered = true;
                // The result is decided by id. For example, tapping choice 12 when CorrectChoice
                // is 12 gives true, and any other id gives false.
                this.CurrentQuestion.IsCorrectChoice = item.ChoiceId == this.CurrentQuestion.CorrectChoice;
                // Every choice receives the correct id. Only the tapped choice, compared by
                // reference, is checked, which gives single selection even after re-tapping.
                foreach (ChoiceViewModel choice in this.CurrentQuestion.ListChoice)
                {
                    choice.Correct_Choice = this.CurrentQuestion.CorrectChoice;
                    choice.IsChecked = choice == item;
                }
                CanNavigate = true;
            }
        }
        /// <summary>
        /// This handles both timer expiry and a manual finish. It can run more than once: a retry
        /// through RefreshSubmitCommand repeats only the steps that have not yet succeeded.
        /// </summary>
        private async Task QuizFinishHandler()
        {
            try
            {
                CanNavigate = false;
                // The timer is stopped first so it cannot fire the finish command again while the
                // submission is pending.
                this.TimerViewModel.StopTimer();
                // The answer is computed before the check as well. This way QuizAnswer is set on a
                // retry where the submission already succeeded, and the learning-item update below
                // still has data.
                this.QuizAnswer = this.CalculateQuizAnswer();
                // ErrorCode -1 is the state of a fresh Error set in the constructor and in
                // RequestNewHandler. The answer is submitted until a successful reply (code 0)
                // has been received, so "retry" through RefreshSubmitCommand resubmits.
                if (QuizSubmitResponse == null || QuizSubmitResponse.ErrorCode != 0)
                {
                    this.QuizAnswer = this.CalculateQuizAnswer();
                    // SubmitQuizAnswer stores the service reply in QuizSubmitResponse. That is why
                    // the same condition is tested again right after.
                    await this.RunSafe(this.SubmitQuizAnswer());
                }
                // The submission still failed, so a confirmation popup wired to
                // ExistAfterWarningCommand is shown. CanNavigate is restored so the refresh
                // command can retry.
                if (QuizSubmitResponse == null || QuizSubmitResponse.ErrorCode != 0)
                {
                    string turnOffNetworkErrorMessage = " حدث خطا في تسجيل نتيجة الاختبار .. حاول مرة اخري";
                    GeneralConfirmationPopup networkConfirmationPopup = new GeneralConfirmationPopup(turnOffNetworkErrorMessage
                    , GeneralTextType.Default, string.Empty, false, " اعادة التسجيل", true, declineCommand: this.ExistAfterWarningCommand
                    , okText: "حسناً");
                    await PopupNavigation.Instance.PushAsync(networkConfirmationPopup, false);
                    this.CanNavigate = true;
                }
                else
                {
                    if (this.QuizSubmitResponse.ErrorCode == 0)
                    {
                        this.CurrentLOItem.StudentPoints = Convert.ToDouble(this.QuizAnswer.QuizDegree);
                        // Progress is the share of correct answers. For example, a degree of 3 out
                        // of 5 questions gives 60.0 and status InProgress, while 5 of 5 gives
                        // 100.0 and Done. With no questions the degree is also 0, so the equality
                        // branch yields 100.0 and avoids division by zero.
                        this.CurrentLOItem.Progress = this.QuizAnswer.QuizDegree != this.Quiz.ListQuestion.Count ? ((double)this.QuizAnswer.QuizDegree / (double)this.Quiz.ListQuestion.Count * 100.0) : 100.0;
                        this.CurrentLOItem.Status = this.CurrentLOItem.Progress != 100.0 ? (int)LOStatus.InProgress : (int)LOStatus.Done;
                    }
                    // Sends the updated CurrentLOItem. This step runs on every pass that reaches a
                    // successful submission response, so a retry repeats only this update.
                    await this.RunSafe(this.SubmitLOActivityAsync());
                    // The learning-item update failed, but QuizSubmitResponse already holds code
                    // 0. A retry after this popup therefore skips resubmitting the answers.
                    if (!this.IsLOActivityUpdated)
                    {
                        string notice = " حدث خطا في تسجيل نتيجة الاختبار .. حاول مرة اخري";
                        var errorUpdatingLOModelPopUp = new GeneralConfirmationPopup(notice, GeneralTextType.Default
                     , string.Empty, false, " اعادة التسجيل", true, declineCommand: this.ExistAfterWarningCommand
                     , okText: "حسناً");
                        await PopupNavigation.Instance.PushAsync(errorUpdatingLOModelPopUp, false);
                        this.CanNavigate = true;
                    }
                    else
                    {
                        if (this.IsLOActivityUpdated)
                        {
                            // Going back raises OnNavigatedFrom in Back mode with QuizAnswer set,
                            // which shows the result popup.
                            await this.NavigationService.GoBackAsync();
                        }
                        this.CanNavigate = true;

                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception re-enables the commands so the user can retry or leave. Only a
                // wrapped message and the exception text are logged.
                this.CanNavigate = true;
                Dictionary<string, string> dataDic = new Dictionary<string, string>();
                dataDic.Add("Exception Message", ex.ToString());
                this._cloudLogService.LogError(new Exception("Failed at Quiz QuizFinishHandler"), dataDic);
            }
        }
        /// <summary>
        /// This is virtual so derived views can present the result differently. The second text
        /// shows the score as degree over question count, for example "3 / 5". The popup offers
        /// RequestNewQuizCommand and ExistQuizCommand, and any failure to push it is swallowed.
        /// </summary>
        public virtual async Task ShowQuizResultPopup()
        {
            try
            {
                GeneralConfirmationPopup confirmationPopup = new GeneralConfirmationPopup("نتيجة الاختبار", GeneralTextType.Default, "اختبار جديد", true, "خروج", true, confirmCommand: this.RequestNewQuizCommand, declineCommand: this.ExistQuizCommand, secondtext: string.Format("{0} / {1}", this.QuizAnswer.QuizDegree, this.Quiz.ListQuestion.Count), secondtextcolor: Color.OrangeRed, okText: "حسناً");
                await PopupNavigation.Instance.PushAsync(confirmationPopup, false);
            }
            catch { }
        }
        /// <summary>
        /// When there is no answer this returns without touching QuizSubmitResponse, so the
        /// caller's check still sees the previous reply.
        /// </summary>
        private async Task SubmitQuizAnswer()
        {
            if (QuizAnswer == null)
                return;
            QuizSubmitResponse =await _quizService.SUBMITQUIZANSWER(QuizAnswer, StudentActivityId);
           
        }
        /// <summary>
        /// The result is kept in IsLOActivityUpdated rather than returned, because the caller
        /// awaits this through RunSafe and reads the field afterwards.
        /// </summary>
        private async Task SubmitLOActivityAsync()
        {
            if (QuizAnswer == null)
                return;
            this.IsLOActivityUpdated = await UpdateCurrentLOActivity(this.CurrentLOItem);
        }
        /// <summary>
        /// Does the same as SubmitLOActivityAsync, but catches exceptions and hides the UserDialogs
        /// loading indicator instead of letting them propagate.
        /// </summary>
        private async Task UpdateQuizLOActivity()
        {
            try
            {
                if (this.QuizAnswer == null)
                    return;
                this.IsLOActivityUpdated = await UpdateCurrentLOActivity(this.CurrentLOItem);
            }
            catch { UserDialogs.Instance.HideLoading(); }
        }
        /// <summary>
        /// This is async void, so callers cannot await the quiz load. Without an "LOItem" parameter
        /// it returns before base initialization runs.
        /// </summary>
        public async override void Initialize(INavigationParameters parameters)
        {
            if (!parameters.ContainsKey("LOItem"))
                return;
            base.Initialize(parameters);
            await ApplyQuizInitializeFlow();
        }
        /// <summary>
        /// The order matters: the activity is registered, then the quiz is fetched. Questions and
        /// the timer are set up only for a quiz with a non-zero id, and the timer gets
        /// QuizFinishCommand with Quiz.Duration. RequestNewHandler reuses this for a new attempt.
        /// </summary>
        public async Task ApplyQuizInitializeFlow()
        {
            await this.InsertFirstActivityAPICall();
            await this.RunSafe(this.GetNewQuizData());
            if (this.Quiz != null && this.Quiz.QuizId != 0)
            {
              this.InitializeNewQuiz();
                this.TimerViewModel.SetTimer(this.Quiz.Duration);
                this.TimerViewModel.StartTimer(QuizFinishCommand);
            }
        }
        /// <summary>
        /// The activity id from the first-activity call is stored on the item. A status of Done is
        /// kept, and anything else becomes InProgress, so retaking a completed item does not lower
        /// it at this point.
        /// </summary>
        protected async Task InsertFirstActivityAPICall()
        {
            if (this.CurrentLOItem != null)
            {
                LOActivityDTO lOActivityDTO = await this.InsertFirstActivity(this.CurrentLOItem);
                if (lOActivityDTO != null)
                {
                    this.CurrentLOItem.AcitvityId = lOActivityDTO.ActivityId;
                    this.CurrentLOItem.Status = this.CurrentLOItem.Status == (int)LOStatus.Done ? this.CurrentLOItem.Status : (int)LOStatus.InProgress;
                }
            }
        }
        /// <summary>
        /// A null response or a zero quiz id shows an alert and navigates back. Quiz is assigned
        /// through Mapster only when the response error code is 0. A zero-id quiz can still be
        /// assigned, but ApplyQuizInitializeFlow skips it.
        /// </summary>
        protected async Task GetNewQuizData()
        {
            var quizResponse = await _quizService.GetStudentQuiz(this.CurrentLOItem.Id);
            if (quizResponse== null)
            {
                await this.DialogService.DisplayAlertAsync("عفوا ... بيانات هذا الاختبار غير متاحة الان", "سوف يتم اضافة بيانات لهذا الاختبار قريبا", "حسنا");
                await this.NavigationService.GoBackAsync();
            }
            if(quizResponse != null && quizResponse.QuizId == 0)
            {
                await this.DialogService.DisplayAlertAsync("عفوا ... بيانات هذا الاختبار غير متاحة الان", "سوف يتم اضافة بيانات لهذا الاختبار قريبا", "حسنا");
                await this.NavigationService.GoBackAsync();
            }
            if (quizResponse != null && quizResponse.Error.ErrorCode == 0)
                Quiz = quizResponse.Adapt<QuizViewModel>();
            }

        /// <summary>
        /// A new collection and iterator are built on each call, so a new attempt starts from fresh
        /// question objects instead of the previous collection. The first question becomes current
        /// and selected when the iterator reports one.
        /// </summary>
        protected void InitializeNewQuiz()
        {
            QuestionCollection = new QuestionCollectionPattern();
            QuestionCollection.Initialize(Quiz.ListQuestion.ToList());
            QuestionIterator = QuestionCollection.CreateIterator();
            if (this.QuestionIterator.hasNext())
            { 
                this.CurrentQuestion = QuestionIterator.current();
                this.CurrentQuestionIndex = this.QuestionIterator.currentIndex();
                this.QuestionCollection.QuestionList[0].IsSelected = true;
            }
        }
        /// <summary>
        /// Returns null without a quiz. The score counts questions with a checked choice that is
        /// correct. The list holds one entry for each checked choice of each answered question. For
        /// example, 5 questions with 4 answered and 3 right give QuizDegree 3 and 4 entries.
        /// </summary>
        private QuizAnswer CalculateQuizAnswer()
        {
            if (Quiz == null)
                return null;
            this.UserScore = this.QuestionCollection.QuestionList.Where(q => q.ListChoice.Any(c => c.IsCorrectAnswer && c.IsChecked)).Count();
            List<QuestionAnswer> list = this.QuestionCollection.QuestionList.Where<QuestionViewModel>(q => q.IsAnswered).SelectMany(q => q.ListChoice.Where(c => c.IsChecked).Select(c => new QuestionAnswer()
            {
                QuestionId = q.QuestionId,
                UserChoice = c.ChoiceId,
                CorrChoice = q.CorrectChoice
            })).ToList<QuestionAnswer>();

            // TimeSpent is the whole number of seconds since StartActivity, measured when this
            // runs.
            QuizAnswer quizAnswer = new QuizAnswer()
            {
                QuizUserId = this.Quiz.QuizUserId,
                QuizDegree = this.UserScore,
                TimeSpent = Convert.ToInt32((DateTime.Now - this.StartActivity).TotalSeconds),
                ListQuestionsAnswer = list
            };
            // The field is written directly, so no change notification is raised here.
            // QuizFinishHandler assigns the property with the return value anyway.
            this.quizAnswer = quizAnswer;
            return quizAnswer;
        }
        private async Task ExistQuizHandler()
        {
            await this.NavigationService.GoBackAsync();
        }
        /// <summary>
        /// Resets the score, the end and validation flags, and the submit reply before reloading.
        /// The next finish therefore submits again, and choice taps are accepted. An exception is
        /// swallowed and leaves CanNavigate false.
        /// </summary>
        private async Task RequestNewHandler()
        {
            try
            {
                CanNavigate = false;
                this.UserScore = 0;
                QuizEnd = false;
                ValidatingMood = false;
                QuizSubmitResponse = new Error();
                await this.ApplyQuizInitializeFlow();
                CanNavigate = true;
            }
            catch (Exception)
            {}           
        }
        /// <summary>
        /// Leaving after the answers went in (QuizAnswer is set only by the finish): the result.
        /// </summary>
        public override async void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
            // Only backward navigation shows the result. Forward navigation away from the quiz
            // does not.
            if (QuizAnswer != null && parameters.GetNavigationMode() == NavigationMode.Back)
            {
                await ShowQuizResultPopup();
            }
        }

        public override void OnSleep()
        {
            base.OnSleep();
        }

        public override void OnResume()
        {
            base.OnResume();
        }
        /// <summary>
        /// Resumes the timer that WarningBeforeExist stopped when the student chooses to stay.
        /// </summary>
        private void StayAfterWarningHandler()
        {
            this.TimerViewModel.ResumeTimer();
        }
        /// <summary>
        /// CanNavigate is cleared during the back navigation so the warning's buttons cannot
        /// trigger a second one.
        /// </summary>
        private async Task ExistAfterWarningHandler()
        {
            CanNavigate = false;
            await this.NavigationService.GoBackAsync();
            CanNavigate = true;
        }
        /// <summary>
        /// This is async void, so CanLeaveQuiz returns before the popup is pushed. The timer is
        /// paused while the warning is open, and the stay command resumes it.
        /// </summary>
        private async void WarningBeforeExist()
        {
            this.TimerViewModel.StopTimer();
            GeneralConfirmationPopup confirmationPopup = new GeneralConfirmationPopup(" في حالة الخروج لا يمكنك متابعة هذا الامتحان لاحقًا !"
                , GeneralTextType.Default, "بقاء", true, "خروج", true, confirmCommand: StayAfterWarningCommand, declineCommand: ExistAfterWarningCommand, okText: "حسناً");
            await PopupNavigation.Instance.PushAsync(confirmationPopup, false);
        }
        /// <summary>
        /// Returns false without any popup once the submission has succeeded. Otherwise it starts
        /// the leave warning and returns true.
        /// </summary>
        private bool CanLeaveQuiz()
        {
            if (this.QuizSubmitResponse != null && this.QuizSubmitResponse.ErrorCode == 0)
                return false;
            WarningBeforeExist();
            return true;
        }
        /// <summary>
        /// The toolbar path ignores the returned value. Only the popup side effect matters here.
        /// </summary>
        private void OnAppToolbarBack()
        {
            CanLeaveQuiz();
        }
        /// <summary>
        /// Passes CanLeaveQuiz's result to the caller, where true means the warning popup was
        /// started instead of leaving directly.
        /// </summary>
        public virtual bool OnBackButtonPressed()
        {
            return this.CanLeaveQuiz();
        }
    }
}
