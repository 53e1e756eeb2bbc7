/*
 * Runs a timed multiple-choice quiz for the learning-object item passed in navigation. Initialize
 * records a first activity and fetches the quiz; only a quiz with a nonzero QuizId resets the UI
 * flags, sets Index to 1 and starts a one-second countdown. Most question properties are read from
 * Quiz.ListQuestion at the 1-based Index, so changing Index or Quiz raises their change
 * notifications. The user checks choices, locks a question with ValidateAnswer and moves on with
 * NextQuestion. Finishing, by command or when the timer runs out, scores the checked choices,
 * submits them, updates the item's points, progress and status, and shows a result dialog. Leaving
 * before submission opens an exit dialog that pauses the timer and then either resumes it or
 * submits and navigates back.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using Newtonsoft.Json;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Evvotix.Helpers;
using Evvotix.Models;
using Evvotix.Resources;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Student;
using Evvotix.Services.Interfaces.LogService;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Evvotix.ViewModels.Student
{
    public class QuizPageViewModel : BaseLOPageViewModel
    {
        #region Fields

        /// <summary>
        /// Total attempt length. HandleTimerTick finishes the quiz when the remaining TimeLeft
        /// runs out; with 10 minutes and a 1 second interval an uninterrupted run ends on tick 600.
        /// </summary>
        private TimeSpan maxTime = TimeSpan.FromMinutes(10);
        private TimeSpan interval = TimeSpan.FromSeconds(1);
        /// <summary>
        /// Item read from the "LOItem" navigation parameter. Its Id selects the quiz to fetch.
        /// After a successful submission its points, progress and status are overwritten, and it is
        /// then passed to UpdateCurrentLOActivity.
        /// </summary>
        private LOItem PassedLOItem;
        /// <summary>
        /// Counts dialogs opened by ShowPopup and CanLeaveQuiz; each dialog's callback decrements
        /// it. CanLeaveQuiz opens the exit dialog only while this is zero, so repeated back presses
        /// cannot stack exit dialogs.
        /// </summary>
        private int dialogCount = 0;

        private ICommand nextQuestionCommand;
        private ICommand quizFinishCommand;
        private ICommand selectChoiceItemCommand;
        private DelegateCommand lastIndexQuizFinishCommand;
        private ICommand validateAnswerCommand;
        private ICommand lOItemNavigateCommand;
        private ICommand showHintCommand;
        private ICommand closeHintCommand;
        private ICommand appToolbarBackCommand;

        /// <summary>
        /// Remaining time in seconds. StartTimer sets it to maxTime.TotalSeconds (600), and each
        /// tick subtracts interval.TotalSeconds (1).
        /// </summary>
        private double timeLeft;
        /// <summary>
        /// A new timer is created by each StartTimer or ResumeTimer call; StopTimer stops whichever
        /// instance is current.
        /// </summary>
        private NaiveTimer timer;
        /// <summary>
        /// One-based position in Quiz.ListQuestion; every getter that reads the list indexes it
        /// with Index - 1.
        /// </summary>
        private int index;
        private bool isHintShownVisible;
        private bool currentQuestionBullet;
        private int userScore;
        private QuizViewModel quiz;
        private FlowDirection _flowDirection;
        private QuestionViewModel currentQuestion;
        private ChoiceViewModel currentUserChoice;
        private string currentQuestionText;
        private int currentQuestionType;
        private QuizAnswer quizAnswer;
        private bool isFinished;
        private bool isQuizLOUpdated;
        private bool lastIndexQuizFinish;
        private bool isValidating;
        private bool isQuestionAnswered;
        /// <summary>
        /// Raw result of GETNEWQuiz. InitializeStart reads it to decide whether to build the UI,
        /// and FetchQuizApi assigns it to Quiz only when its error code is zero.
        /// </summary>
        private QuizViewModel QuizResponse;

        #endregion

        #region IQuizService
        private readonly IQuizService _quizService;
        private readonly ILOActivityService _lOActivityService;
        #endregion


        #region Commands

        public ICommand NextQuestionCommand
        {
            get => nextQuestionCommand;
            set
            {
                if (Equals(nextQuestionCommand, value))
                    return;
                nextQuestionCommand = value;
                OnPropertyChanged();
            }
        }
        public ICommand QuizFinishCommand
        {
            get => quizFinishCommand;
            set
            {
                if (Equals(quizFinishCommand, value))
                    return;
                quizFinishCommand = value;
                OnPropertyChanged();
            }
        }
        public ICommand SelectChoiceItemCommand
        {
            get => selectChoiceItemCommand;
            set
            {
                if (Equals(selectChoiceItemCommand, value))
                    return;
                selectChoiceItemCommand = value;
                OnPropertyChanged();
            }
        }
        public DelegateCommand LastIndexQuizFinishCommand
        {
            get => lastIndexQuizFinishCommand;
            set
            {
                if (Equals(lastIndexQuizFinishCommand, value))
                    return;
                lastIndexQuizFinishCommand = value;
                OnPropertyChanged();
            }
        }
        public ICommand ValidateAnswerCommand 
        {
            get => validateAnswerCommand;
            set
            {
                if (Equals(validateAnswerCommand, value))
                    return;
                validateAnswerCommand = value;
                OnPropertyChanged();
            }
        }

        public ICommand LOItemNavigateCommand
        {
            get => lOItemNavigateCommand;
            set
            {
                if (Equals(lOItemNavigateCommand, value))
                    return;
                lOItemNavigateCommand = value;
                OnPropertyChanged();
            }
        }

        public ICommand ShowHintCommand
        {
            get => showHintCommand;
            set
            {
                if (Equals(showHintCommand, value))
                    return;
                showHintCommand = value;
                OnPropertyChanged();
            }
        }

        public ICommand CloseHintCommand
        {
            get => closeHintCommand;
            set
            {
                if (Equals(closeHintCommand, value))
                    return;
                closeHintCommand = value;
                OnPropertyChanged();
            }
        }

        public ICommand AppToolbarBackCommand
        {
            get => appToolbarBackCommand;
            set
            {
                if (Equals(appToolbarBackCommand, value))
                    return;
                appToolbarBackCommand = value;
                OnPropertyChanged();
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// TTime, MinintLeft and SecondLeft are computed from TimeLeft, so the setter also raises
        /// notifications for them; without those, the displayed clock would not refresh.
        /// </summary>
        public double TimeLeft
        {
            get => timeLeft;
            set
            {
                if (Equals(timeLeft, value))
                    return;
                timeLeft = value;
                OnPropertyChanged(nameof(TTime));
                RaisePropertyChanged("TimeLeft");
                RaisePropertyChanged("MinintLeft");
                RaisePropertyChanged("SecondLeft");
            }
        }

        /// <summary>
        /// Uses the Minutes and Seconds components of the TimeSpan, so 125 seconds shows as "Min:2
        /// - Sec :5". Hours are not shown, which the ten-minute maximum never reaches.
        /// </summary>
        public string TTime
        {
            get => $"Min:{TimeSpan.FromSeconds(TimeLeft).Minutes} - Sec :{ TimeSpan.FromSeconds(TimeLeft).Seconds}";
        }

        public string MinintLeft
        {
            get => $"{TimeSpan.FromSeconds(TimeLeft).Minutes}";
        }

        public string SecondLeft
        {
            get => $"{TimeSpan.FromSeconds(TimeLeft).Seconds}";
        }

        /// <summary>
        /// Restores the full allowance before starting, so every new attempt, including one started
        /// from the result dialog's NewQuiz option, counts down from 600 seconds.
        /// </summary>
        private void StartTimer()
        {
            TimeLeft = maxTime.TotalSeconds;
            timer = new NaiveTimer(interval);
            timer.Start(HandleTimerTick);
        }

        /// <summary>
        /// Unlike StartTimer, leaves TimeLeft untouched, so the countdown continues from the value
        /// it had when StopTimer ran. Used when the user chooses to stay in the exit dialog.
        /// </summary>
        private void ResumeTimer()
        {
            timer = new NaiveTimer(interval);
            timer.Start(HandleTimerTick);
        }

        private void StopTimer()
        {
            if(timer != null)
            {
                timer.Stop();
            }
        }

        /// <summary>
        /// When TimeLeft runs out, the timer stops and the quiz is finished on the main
        /// thread, because FinishedQuizAsync touches bound properties and shows dialogs. TimeLeft
        /// is still decremented on that final tick.
        /// </summary>
        private void HandleTimerTick(int ticks)
        {
            // Example: with TimeLeft at 1, 1 - 1 = 0 meets the condition, so the finish is queued
            // and TimeLeft then drops to 0. At 2, TimeLeft only drops to 1.
            if (TimeLeft - interval.TotalSeconds <= 0)
            {
                StopTimer();
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await FinishedQuizAsync();
                });
            }
            TimeLeft -= interval.TotalSeconds;
        }

        /// <summary>
        /// Most page-bound question properties are computed from Index, so the setter raises
        /// notifications for all of them. The page then re-reads the new question's text, choices,
        /// type and button state.
        /// </summary>
        public int Index 
        {
            get => index;
            set 
            { 
                if (Equals(index, value)) 
                    return; 
                index = value;

                RaisePropertyChanged(nameof(Index));
                RaisePropertyChanged("CurrentQuestion");
                RaisePropertyChanged("CurrentQuestionText");
                RaisePropertyChanged("CurrentChoiceList");
                RaisePropertyChanged("NextArrowShow");
                RaisePropertyChanged("LastIndexQuizFinish");
                RaisePropertyChanged("IsValidating");
                RaisePropertyChanged("CurrentQuestionBullet");
                RaisePropertyChanged("CurrentQuestionType");
            }
        }

        public bool IsHintShownVisible
        {
            get => isHintShownVisible;
            set
            {
                if(Equals(isHintShownVisible, value))
                    return;
                isHintShownVisible = value;
                RaisePropertyChanged("IsHintShownVisible");
            }
        }

        /// <summary>
        /// When a quiz is loaded, the result is computed from the question at Index, and the
        /// backing field is used only before a quiz exists.
        /// </summary>
        public bool CurrentQuestionBullet
        {
            get
            {
                if (Quiz != null)
                {
                    if(Quiz.ListQuestion[(Index - 1)] != CurrentQuestion)
                    {
                        return false;
                    }
                    return true; 
                }
                return currentQuestionBullet; 
            }

            set 
            {
                if (currentQuestionBullet == value)
                    return;
                currentQuestionBullet = value;
                RaisePropertyChanged("CurrentQuestionBullet"); 
            }
        }

        public int UserScore
        {
            get => userScore;
            set
            {
                if (Equals(userScore, value))
                    return;
                userScore = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// CurrentQuestion, the choice list, the text, the type and the finish-button state are all
        /// read from Quiz, so assigning a quiz notifies each of them.
        /// </summary>
        public QuizViewModel Quiz 
        {
            get => quiz;
            set
            {
                if (Equals(quiz, value))
                    return;
                quiz = value;


                OnPropertyChanged(nameof(CurrentQuestionBullet));
                OnPropertyChanged(nameof(CurrentQuestion));
                OnPropertyChanged(nameof(CurrentChoiceList));
                OnPropertyChanged(nameof(CurrentQuestionText));
                OnPropertyChanged(nameof(CurrentQuestionType));
                OnPropertyChanged(nameof(LastIndexQuizFinish));
                RaisePropertyChanged("Quiz");
            }
        }
        public FlowDirection LOFlowDirection
        {
            get => _flowDirection;
            set
                {
                if (_flowDirection == value)
                    return;
                _flowDirection = value;
                RaisePropertyChanged(nameof(LOFlowDirection));
            }
        }
        /// <summary>
        /// The getter has side effects. It marks the question at Index as IsSelected and caches it
        /// in the field. Without a quiz, it returns a new empty QuestionViewModel on every read.
        /// </summary>
        public QuestionViewModel CurrentQuestion 
        {
            get
            {
                if (Quiz != null)
                {
                    Quiz.ListQuestion[index - 1].IsSelected = true;
                    return this.currentQuestion = Quiz.ListQuestion[Index -1];
                }
                return this.currentQuestion = new QuestionViewModel();

            } 
            set
            {
                if (object.Equals(currentQuestion, value))
                    return;
                currentQuestion = value;
                OnPropertyChanged(nameof(CurrentQuestionBullet));
                OnPropertyChanged(nameof(CurrentChoiceList));
                RaisePropertyChanged("CurrentQuestion");
            }
        }

        /// <summary>
        /// Stamps the correct choice id onto the choice whose ChoiceId matches CorrectChoice, so
        /// the list needs such a choice. It returns a new collection that holds the same choice
        /// objects, so IsChecked changes made through the page reach the quiz data.
        /// </summary>
        public ObservableCollection<ChoiceViewModel> CurrentChoiceList
        {
            get
            {
                if (Quiz != null)
                {
                    var list = Quiz.ListQuestion[(Index - 1)].ListChoice;
                    list.Where(c => c.ChoiceId == CurrentQuestion.CorrectChoice).FirstOrDefault().Correct_Choice = CurrentQuestion.CorrectChoice;
                    return new ObservableCollection<ChoiceViewModel>(list);
                }
                return new ObservableCollection<ChoiceViewModel>();
            }
        }

        public ChoiceViewModel CurrentUserChoice
        {
            get => currentUserChoice;
            set
            {
                if (object.Equals(currentUserChoice, value))
                    return;
                currentUserChoice = value;
                RaisePropertyChanged("CurrentUserChoice");
            }
        }

        public string CurrentQuestionText
        {
            get 
            {
                if (Quiz != null)
                {
                    return this.currentQuestionText = this.Quiz.ListQuestion[(Index - 1)].QuestionText;
                }
                return this.currentQuestionText = string.Empty;
            }
            set
            {
                if (string.Equals(currentQuestionText, value, StringComparison.Ordinal))
                    return;
                currentQuestionText = value;
                RaisePropertyChanged("CurrentQuestionText");
            }
        }

        /// <summary>
        /// Falls back to type 1 when no quiz is loaded.
        /// </summary>
        public int CurrentQuestionType
        {
            get
            {
                if (Quiz != null)
                {
                    return this.currentQuestionType = this.Quiz.ListQuestion[(Index - 1)].QuestionType;
                }
                return this.currentQuestionType = 1;
            }
            set
            {
                if (currentQuestionType == value)
                    return;
                currentQuestionType = value;
                RaisePropertyChanged("CurrentQuestionType");
            }
        }

        public QuizAnswer QuizAnswer
        {
            get => quizAnswer;
            set
            {
                if (object.Equals(quizAnswer, value))
                    return;
                quizAnswer = value;
                RaisePropertyChanged("QuizAnswer");
            }
        }

        /// <summary>
        /// Backed by isFinished. Only SubmitQuizResult sets it true (on error code 0), and
        /// InitializeUI clears it. While it is true, NextQuestion keeps questions locked and
        /// CanLeaveQuiz opens no exit dialog.
        /// </summary>
        public bool IsQuizSubmit
        {
            get => isFinished;
            set
            {
                if (isFinished == value)
                    return;
                isFinished = value;
                OnPropertyChanged(nameof(IsQuizSubmit));
            }
        }

        public bool IsQuizLOUpdated
        {
            get => isQuizLOUpdated;
            set
            {
                if (isQuizLOUpdated == value)
                    return;
                isQuizLOUpdated = value;
                OnPropertyChanged(nameof(IsQuizLOUpdated));
            }
        }

        /// <summary>
        /// True only on the last question after it has been validated. With 5 questions, Index 5
        /// and IsValidating true give true, while Index 4 gives false whatever IsValidating is.
        /// Without a quiz, the stored field is returned.
        /// </summary>
        public bool LastIndexQuizFinish
        {
            get
            {
                if (Quiz != null)
                {
                    if (Index == Quiz.ListQuestion.Count)
                    {
                        if(IsValidating)
                        {
                            return lastIndexQuizFinish = true;
                        }
                        return lastIndexQuizFinish = false;
                    }
                    return lastIndexQuizFinish = false;
                }
                return lastIndexQuizFinish;
            }
            set
            {
                if (lastIndexQuizFinish == value)
                    return;
                lastIndexQuizFinish = value;
                RaisePropertyChanged("LastIndexQuizFinish");
            }
        }

        /// <summary>
        /// Advances only while Index &lt;= Count - 1, so Index stops at Count; with 5 questions, a
        /// call at Index 5 changes nothing. A missing quiz is logged with the item and user and
        /// leaves CanNavigate false.
        /// </summary>
        private void NextQuestion()
        {
            CanNavigate = false;
            if (Quiz == null)
            {
                var PropertyInfo = new Dictionary<string, string>
                {
                    { "failed to update LO Item" , JsonConvert.SerializeObject(CurrentLOItem) },
                    {"User Id : ",SettingsService.UserIdSetting },
                    {"User Name : ",SettingsService.UserNameSetting },
                };

                _cloudLogService.LogError(new Exception("Quiz is null : "), PropertyInfo);
                return;
            }
            if (Index <= (Quiz.ListQuestion.Count - 1))
            {
                // Clears the flag on the question being left; reading CurrentQuestion after Index
                // changes sets it on the new one.
                CurrentQuestion.IsSelected = false;

                Index += 1;
                // Set from the new question's state, so an unvalidated question starts open and a
                // validated or submitted one stays locked.
                IsValidating = IsQuizSubmit || CurrentQuestion.Validated;
                // The answered and hint flags are page state for the question on screen, so they
                // are cleared for each new question.
                IsQuestionAnswered = false;
                IsHintShownVisible = false;
            }
            CanNavigate = true;
        }

        /// <summary>
        /// True blocks SelectChoiceItem, so a validated question's choice cannot change. Changing
        /// it also notifies LastIndexQuizFinish, which depends on it.
        /// </summary>
        public bool IsValidating
        {
            get => isValidating;
            set
            {
                if (isValidating == value)
                    return;
                isValidating = value;
                OnPropertyChanged(nameof(LastIndexQuizFinish));
                RaisePropertyChanged("IsValidating");
            }
        }

        public bool IsQuestionAnswered
        {
            get => isQuestionAnswered;
            set
            {
                if (isQuestionAnswered == value)
                    return;
                isQuestionAnswered = value;
                RaisePropertyChanged("IsQuestionAnswered");
            }
        }



        /// <summary>
        /// Marks the question Validated, which NextQuestion reads when the user returns to it, for
        /// example after Review. IsQuestionAnswered turns true only if a choice is checked;
        /// validating with no choice locks the question unanswered.
        /// </summary>
        private void ValidateAnswer()
        {
            CanNavigate = false;
            IsValidating = true;
            CurrentQuestion.Validated = true;
            CurrentQuestion.IsSelected = true;
            var choice = CurrentQuestion.ListChoice.Where(c => c.IsChecked).FirstOrDefault();
            if (choice != null)
            {
                choice.IsQuestionAnswered = true;
                IsQuestionAnswered = true;
            }
            CanNavigate = true;
        }


        /// <summary>
        /// Stops the timer first so a later tick cannot start a second finish. The answer is then
        /// calculated and submitted, and the item is updated only after a successful submission.
        /// CanNavigate stays false throughout, disabling the Prism commands.
        /// </summary>
        private async Task FinishedQuizAsync()
        {
            this.CanNavigate = false;
            StopTimer();
            QuizAnswer = CalculateQuizAnswer();
            // CalculateQuizAnswer returns null only when no quiz is loaded; CanNavigate is
            // restored before leaving.
            if(QuizAnswer == null)
            {
                CanNavigate = true;
                return;
            }
            await RunSafe(SubmitQuizResult());
            if (IsQuizSubmit)
            {
                PassedLOItem.StudentPoints = Convert.ToDouble(QuizAnswer.QuizDegree);
                // A full score gives 100; otherwise the percentage is QuizDegree * 100 / Count,
                // for example 2 of 4 gives 50.
                PassedLOItem.Progress = QuizAnswer.QuizDegree == Quiz.ListQuestion.Count ? 100 : QuizAnswer.QuizDegree * 100 / Quiz.ListQuestion.Count;
                // An already Completed status is kept. Otherwise the item becomes Completed with a
                // full score and Inprogress with anything less, so a lower retake never downgrades
                // a completed item.
                PassedLOItem.Status = PassedLOItem.Status == (int)ELOActivityStatus.Completed ? PassedLOItem.Status : QuizAnswer.QuizDegree == Quiz.ListQuestion.Count ? (int)ELOActivityStatus.Completed : (int)ELOActivityStatus.Inprogress;
                await RunSafe(UpdateQuizLOActivity());
            }
            
            // The result popup is shown only when both the submission and the activity update
            // succeeded.
            if(IsQuizLOUpdated && IsQuizSubmit)
            {
                AfterUpdateLO();
                ShowPopup();
            }

            // If either step failed, the user gets an alert, and the error log records the item,
            // the submitted answer and both flags so the failing step can be told apart.
            if (!IsQuizLOUpdated || !IsQuizSubmit)
            {
                await DialogService.DisplayAlertAsync("خطا في تسجيل الاختبار", "تعذر تسجيل نتيجة الاختبار ... يرجي المحاولة مرة اخري", "حسنا");

                var exception = new Exception("Quiz Exception");
                var PropertyInfo = new Dictionary<string, string>
                {
                    { "Quiz Exception : " , "Failed To Update LO Activity or Submit Quiz" },
                    {"User Id : ",SettingsService.UserIdSetting },
                    {"User Name : ",SettingsService.UserNameSetting },
                    { "CurrentLOItem", JsonConvert.SerializeObject(CurrentLOItem) },
                    { "IsQuizLOUpdated : " , IsQuizLOUpdated.ToString() },
                    { "Submited Quiz Answer", JsonConvert.SerializeObject(QuizAnswer)},
                    { "IsQuizSubmit : " , IsQuizSubmit.ToString() }
                };

                _cloudLogService.LogError(exception, PropertyInfo);
            }
            this.CanNavigate = true;
        }

        /// <summary>
        /// The score counts questions that have a checked choice flagged IsCorrectAnswer. The
        /// answer list has one entry per checked choice of each question marked IsAnswered.
        /// Example: 4 questions, 3 answered, 2 of them correctly, give UserScore 2 and 3 entries.
        /// TimeSpent is the number of seconds since StartActivity.
        /// </summary>
        private QuizAnswer CalculateQuizAnswer()
        {
            if(Quiz == null)
            {
                return null;
            }
            UserScore = Quiz.ListQuestion
                .Where(q => q.ListChoice.Any(c => c.IsCorrectAnswer && c.IsChecked)).Count();

            List<QuestionAnswer> UserAnswers = Quiz.ListQuestion
                .Where(q => q.IsAnswered)
                .SelectMany(q => q.ListChoice.Where(c => c.IsChecked)
                    .Select(c => new QuestionAnswer
                    {
                        QuestionId = q.QuestionId,
                        UserChoice = c.ChoiceId,
                        CorrChoice = q.CorrectChoice,
                    })).ToList();

            return quizAnswer = new QuizAnswer
            {
                QuizUserId = Quiz.QuizUserId,
                QuizDegree = UserScore,
                TimeSpent = Convert.ToInt32((DateTime.Now - StartActivity).TotalSeconds),
                ListQuestionsAnswer = UserAnswers
            };
        }

        /// <summary>
        /// Rounds toward positive infinity at the given number of decimal places. Example:
        /// RoundUp(2.341, 2) uses multiplier 100, Ceiling(234.1) = 235, and returns 2.35.
        /// </summary>
        public double RoundUp(double input, int places)
        {
            double multiplier = Math.Pow(10, Convert.ToDouble(places));
            return Math.Ceiling(input * multiplier) / multiplier;
        }

        /// <summary>
        /// Sets IsQuizSubmit only when the service reports error code 0; otherwise the flag keeps
        /// its value. The callers check it to decide whether to update the activity.
        /// </summary>
        private async Task  SubmitQuizResult()
        {
            if (QuizAnswer == null)
            {
                return;
            }
                
            var response = await _quizService.SUBMITQUIZANSWER(QuizAnswer, 0);
            if (response.ErrorCode == 0)
            {
                IsQuizSubmit = true;
            }
        }
        /// <summary>
        /// Sends PassedLOItem, already carrying the new points, progress and status, through the
        /// base UpdateCurrentLOActivity. Only a true result sets IsQuizLOUpdated.
        /// </summary>
        private async Task UpdateQuizLOActivity()
        {
            if(QuizAnswer == null)
            {
                return;
            }    
            var response = await UpdateCurrentLOActivity(PassedLOItem);
            if (response)
            {
                IsQuizLOUpdated = true;
            }
        }

        private void AfterUpdateLO()
        {
            if (QuizAnswer == null)
                return;
            if (IsQuizLOUpdated && PreviousStudentPoint < QuizAnswer.QuizDegree)
            {
                var Points = QuizAnswer.QuizDegree;
                var PrePoints = PreviousStudentPoint;
            }
        }

        /// <summary>
        /// Ignored once the question is validated. Otherwise the question is marked answered and
        /// its correctness recorded. Only the tapped choice is checked and the others are cleared,
        /// so each question has at most one checked choice. CalculateQuizAnswer therefore produces
        /// one entry per answered question.
        /// </summary>
        private void SelectChoiceItem(ChoiceViewModel item)
        {
            if (IsValidating)
                return;
            CurrentUserChoice = item;
            CurrentQuestion.IsAnswered = true;
            CurrentQuestion.IsCorrectChoice = item.ChoiceId == CurrentQuestion.CorrectChoice ? true : false;
            foreach (var itemss in Quiz.ListQuestion[(Index - 1)].ListChoice)
            {
                itemss.Correct_Choice = Quiz.ListQuestion[(Index - 1)].CorrectChoice;
                if(itemss == item)
                {
                    itemss.IsChecked = true;
                }
                else
                {
                    itemss.IsChecked = false;
                }
            }
        }



        /// <summary>
        /// Sends the score as text such as "3 / 5". dialogCount is raised here and lowered in
        /// CloseDialogCallbackAsync.
        /// </summary>
        private void ShowPopup()
        {
            if (QuizAnswer == null)
                return;
            DialogParameters parameters = new DialogParameters
            {
                { "Score",$"{QuizAnswer.QuizDegree} / {Quiz.ListQuestion.Count()}"},
            };

            dialogCount++;
            _dialogService?.ShowDialog("QuizFinishDialog", parameters, CloseDialogCallbackAsync);
        }

        /// <summary>
        /// Handles the result dialog's options. A dialog error is written to the console and
        /// nothing else happens.
        /// </summary>
        private async void CloseDialogCallbackAsync(IDialogResult result)
        {
            if (result.Exception is Exception exception)
            {
                Console.WriteLine("Dialog failed. " + (exception.InnerException ?? exception).Message);
                return;
            }
            
            if (result.Parameters.ContainsKey("Review"))
            {
                // Review returns to the first question. Because IsQuizSubmit is still true,
                // NextQuestion keeps each later question locked while the user walks through it.
                Index = 1;
            }

            if (result.Parameters.ContainsKey("NewQuiz"))
            {
                // NewQuiz records a fresh activity and reloads the quiz. Through InitializeUI this
                // resets every flag, including IsQuizSubmit, and restarts the full timer.
                await InsertFirstActivity(PassedLOItem);
                await RunSafe(InitializeStart(PassedLOItem.Id));
            }

            if (result.Parameters.ContainsKey("Close"))
            {
                await NavigationService.GoBackAsync();
            }
            dialogCount--;
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// The three DelegateCommands observe CanNavigate, so they are disabled while a navigation,
        /// validation or finish step runs. The Xamarin Command instances are not tied to it.
        /// </summary>
        public QuizPageViewModel(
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
            ) :base(
                navigationService, 
                pageDialogService, 
                pageDialog, 
                settingsService,
                lOActivityService,
                dialogService,
                lodingPageService,
                cloudLogService,
                trackEventsServices
                )
        {
            this._quizService = quizService;
            this._dialogService = dialogService;

            this.NextQuestionCommand = new DelegateCommand(() =>
            {
                NextQuestion();
                return;
            }).ObservesCanExecute(() => CanNavigate); 
            this.QuizFinishCommand = new Command(async() =>
            {
                await FinishedQuizAsync();
                return;
            });
            this.SelectChoiceItemCommand = new Command<ChoiceViewModel>((ChoiceViewModel item) =>
            {
                SelectChoiceItem(item);
                return;
            });
            this.LastIndexQuizFinishCommand = new DelegateCommand(async () =>
            {
                await FinishedQuizAsync();
                return;
            }).ObservesCanExecute(() => CanNavigate);
            this.ValidateAnswerCommand = new DelegateCommand(() =>
            {
                ValidateAnswer();
                return;
            }).ObservesCanExecute(() => CanNavigate);
            this.LOItemNavigateCommand = new Command(async () =>
            {
                await RunSafe(OnLOItemNavigate());
                return;
            });
            this.ShowHintCommand = new Command(() =>
            {
                OnShowHint();
                return;
            });

            this.CloseHintCommand = new Command(() =>
            {
                OnCloseHint();
                return;
            });

            this.AppToolbarBackCommand = new Command(() =>
            {
                OnAppToolbarBack();
                return;
            });
        }

        /// <summary>
        /// The bool from CanLeaveQuiz is not used here; only its side effect of opening the exit
        /// dialog matters.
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
        /// Toggles rather than just hiding, so calling it while the hint is hidden shows the hint.
        /// </summary>
        private void OnCloseHint()
        {
            IsHintShownVisible = !IsHintShownVisible;
        }

        /// <summary>
        /// Chooses a page for the question's explanatory item in a fixed order: Message items open
        /// nothing, and items with zero LoPoints open InActivePortraitPage whatever their type.
        /// After that, Video opens the video page, and any other type is routed by orientation. A
        /// zero-point video therefore opens InActivePortraitPage, and an item with neither
        /// orientation opens nothing.
        /// </summary>
        private async Task OnLOItemNavigate()
        {
            if (CurrentQuestion.ExplanatoryLO.Type == (int)ELOTypes.Message)
            {
                return;
            }

            var param = new NavigationParameters
            {
                { "LOItem", CurrentQuestion.ExplanatoryLO },
            };
            if (CurrentQuestion.ExplanatoryLO.LoPoints == 0)
            {
                await NavigationService.NavigateAsync("InActivePortraitPage", param);
                return;
            }

            if (CurrentQuestion.ExplanatoryLO.Type == (int)ELOTypes.Video)
            {
                await NavigationService.NavigateAsync("LOVideoPage", param);
                return;
            }

            if (CurrentQuestion.ExplanatoryLO.Orientation == (int)ELOOrientation.Landscape)
            {
                await NavigationService.NavigateAsync("LOLandScapePage", param);
                return;
            }
            if (CurrentQuestion.ExplanatoryLO.Orientation == (int)ELOOrientation.Portrait)
            {
                await NavigationService.NavigateAsync("LOPortraitPage", param);
            }
        }

        /// <summary>
        /// Declared async void, so callers cannot await it. The item's earlier points and status
        /// are kept before the quiz changes them. The first activity is inserted for the base
        /// CurrentLOItem, while the quiz is fetched by PassedLOItem.Id.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            PassedLOItem = parameters.GetValue<LOItem>("LOItem");
            if (PassedLOItem == null)
                return;

            PreviousStudentPoint = PassedLOItem.StudentPoints;
            PreviousStudentStatus = PassedLOItem.Status;

            var response = await InsertFirstActivity(CurrentLOItem);
            if (response != null)
            {
                CurrentLOItem.AcitvityId = response.ActivityId;
                // A Completed status is kept; any other status becomes Inprogress now that an
                // attempt has begun.
                CurrentLOItem.Status = CurrentLOItem.Status == (int)ELOActivityStatus.Completed ? CurrentLOItem.Status : (int)ELOActivityStatus.Inprogress;
            }
            await RunSafe(InitializeStart(PassedLOItem.Id));
            return;
        }

        /// <summary>
        /// The UI flags, Index and timer are set up only when a quiz with a nonzero QuizId came
        /// back; otherwise the page stays without a quiz.
        /// </summary>
        private async Task InitializeStart(int _loId)
        {
            await FetchQuizApi(_loId);

            if (QuizResponse != null && QuizResponse.QuizId != 0)
            {
                InitializeUI();
            } 
        }

        /// <summary>
        /// A null response or one with QuizId 0 shows an alert and navigates back. The quiz is
        /// assigned only when the response carries error code 0, and QuizAnswer is seeded with its
        /// QuizUserId.
        /// </summary>
        private async Task FetchQuizApi(int loId)
        {
            QuizResponse = await _quizService.GETNEWQuiz(loId);

            if (QuizResponse == null)
            {
                await DialogService.DisplayAlertAsync("عفوا ... بيانات هذا الاختبار غير متاحة الان", "سوف يتم اضافة بيانات لهذا الاختبار قريبا", "حسنا");
                await NavigationService.GoBackAsync();
            } 

            if(QuizResponse != null && QuizResponse.QuizId == 0)
            {
                await DialogService.DisplayAlertAsync("عفوا ... بيانات هذا الاختبار غير متاحة الان", "سوف يتم اضافة بيانات لهذا الاختبار قريبا", "حسنا");
                await NavigationService.GoBackAsync();
            }
            if (QuizResponse != null && QuizResponse.Error.ErrorCode == 0 )
            {
                this.Quiz = new QuizViewModel();
                Quiz = QuizResponse;
                this.QuizAnswer = new QuizAnswer(QuizResponse.QuizUserId);
            } 
        }

        /// <summary>
        /// Subjects containing "Eng" are laid out left to right; all others are right to left. The
        /// flags are reset before Index is set to 1, so the notifications raised by Index read the
        /// reset state. The full timer starts last.
        /// </summary>
        private void InitializeUI()
        {
            LOFlowDirection =PassedLOItem.Subject.Contains("Eng") ? FlowDirection.LeftToRight : FlowDirection.RightToLeft;
            IsValidating = false;
            IsQuestionAnswered = false;
            IsQuizSubmit = false;
            IsQuizLOUpdated = false;
            IsHintShownVisible = false;
            LastIndexQuizFinish = false;
            Index = 1;

            StartTimer();
        }

        /// <summary>
        /// Stops the countdown when the page is navigated away from, so ticks do not keep
        /// decrementing TimeLeft or finish the quiz in the background.
        /// </summary>
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            StopTimer();
            return;
        }

        /// <summary>
        /// Also stops the timer when the page disappears without a navigation callback.
        /// </summary>
        public override void OnDisappearing()
        {
            StopTimer();
        }

        /// <summary>
        /// Handles the exit dialog. Stay resumes the countdown from the remaining time. Exist
        /// scores, submits and updates the item the same way FinishedQuizAsync does, but shows no
        /// result popup or failure alert and navigates back whether or not those steps succeeded.
        /// </summary>
        private async void CloseExistDialogCallbackAsync(IDialogResult result)
        {
            if (result.Exception is Exception exception)
            {
                var temp = exception;
                return;
            }
            if(result.Parameters.ContainsKey("Stay"))
            {
                ResumeTimer();
            }
            if (result.Parameters.ContainsKey("Exist"))
            {
                if (PassedLOItem != null)
                {
                    QuizAnswer = CalculateQuizAnswer();
                    await RunSafe(SubmitQuizResult());
                    if (IsQuizSubmit)
                    {
                        PassedLOItem.StudentPoints = Convert.ToDouble(QuizAnswer.QuizDegree);
                        PassedLOItem.Progress = QuizAnswer.QuizDegree == Quiz.ListQuestion.Count ? 100 : QuizAnswer.QuizDegree * 100 / Quiz.ListQuestion.Count;
                        PassedLOItem.Status = PassedLOItem.Status == (int)ELOActivityStatus.Completed ? PassedLOItem.Status : QuizAnswer.QuizDegree == Quiz.ListQuestion.Count ? (int)ELOActivityStatus.Completed : (int)ELOActivityStatus.Inprogress;
                        await RunSafe(UpdateQuizLOActivity());
                    }

                    if (IsQuizLOUpdated && IsQuizSubmit)
                    {
                        AfterUpdateLO();
                    }
                }
                await NavigationService.GoBackAsync();
            }
            dialogCount--;
            return;
        }
        /// <summary>
        /// Returns false once the quiz has been submitted. Otherwise it returns true, and it stops
        /// the timer and opens the exit dialog only if no dialog is counted as open.
        /// </summary>
        private bool CanLeaveQuiz()
        {
            if(IsQuizSubmit)
            {
                return false;
            }
            if (dialogCount == 0)
            {
                dialogCount++;
                StopTimer();
                _dialogService?.ShowDialog("QuizActivityExitDialog", CloseExistDialogCallbackAsync);
            }
            return true;
        }
        /// <summary>
        /// Gives the hardware back button the same handling as the toolbar back command, returning
        /// CanLeaveQuiz's result.
        /// </summary>
        public virtual bool OnBackButtonPressed()
        {
            return CanLeaveQuiz();
        }

        #endregion
    }
}
