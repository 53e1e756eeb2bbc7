/*
 * Shows a student's finished quiz in a read-only review mode, one question at a time, with
 * previous and next commands. Initialize takes the activity and the result from the navigation
 * parameters and fetches the graded quiz through the quiz service. When the quiz has a nonzero
 * QuizId, it sets up the base-class question state and marks the first question. Each move through
 * the question iterator updates IsFirstIndex and IsLastIndex, replaces CurrentQuestion and marks
 * the correct choice and the student's pick.
 */
namespace Evvotix.ViewModels.Teacher
{
    using System;
    using System.Threading.Tasks;
    using Acr.UserDialogs;
    using Mapster;
    using Prism.Commands;
    using Prism.Common;
    using Prism.Navigation;
    using Prism.Services;
    using Prism.Services.Dialogs;
    using Evvotix.Constant;
    using Evvotix.DTO.Teacher;
    using Evvotix.Models;
    using Evvotix.Models.Enums;
    using Evvotix.Services.Interfaces;
    using Evvotix.Services.Interfaces.LogService;
    using Evvotix.Services.Interfaces.Student;
    using Evvotix.ViewModels.Data;
    using Evvotix.ViewModels.Student;
    using Evvotix.Views.PopUps;

    public class ShowQuizActivtyDetailsPageViewModel : BaseQuizViewModel
    {
        /// <summary>
        /// Set in Initialize; their ActivityId and QuizUserId key the request in FetchQuizDetails.
        /// </summary>
        QuizActivity QuizActivity;
        QuizResultViewModel QuizResult;
        private DelegateCommand reviewPreviousQuestionCommand;

        public DelegateCommand ReviewPreviousQuestionCommand
        {
            get => reviewPreviousQuestionCommand;
            set
            {
                if (Equals(reviewPreviousQuestionCommand, value))
                    return;

                reviewPreviousQuestionCommand = value;
                OnPropertyChanged(nameof(ReviewPreviousQuestionCommand));
            }
        }

        private DelegateCommand reviewNextQuestionCommand;

        public DelegateCommand ReviewNextQuestionCommand
        {
            get => reviewNextQuestionCommand;
            set
            {
                if (Equals(reviewNextQuestionCommand, value))
                    return;

                reviewNextQuestionCommand = value;
                OnPropertyChanged(nameof(ReviewNextQuestionCommand));
            }
        }

        /// <summary>
        /// Set true when the review starts and when a step back lands on index 1; any step forward
        /// clears it.
        /// </summary>
        private bool isFirstIndex;

        public bool IsFirstIndex
        {
            get => isFirstIndex;
            set
            {
                if (isFirstIndex == value)
                    return;

                isFirstIndex = value;
                OnPropertyChanged(nameof(IsFirstIndex));
                RaisePropertyChanged(nameof(isFirstIndex));
            }
        }

        /// <summary>
        /// Set true when a step forward lands on an index equal to the question count; any step
        /// back clears it.
        /// </summary>
        private bool isLastIndex;

        public bool IsLastIndex
        {
            get => isLastIndex;
            set
            {
                if (isLastIndex == value)
                    return;

                isLastIndex = value;
                RaisePropertyChanged(nameof(IsLastIndex));
            }
        }

        public ShowQuizActivtyDetailsPageViewModel(INavigationService navigationService
            , IPageDialogService pageDialogService
            , IUserDialogs pageDialog
            , ISettingsService settingsService
            , ILOActivityService lOActivityService
            , IQuizService quizService
            , IDialogService dialogService
            , ILoadingPageService lodingPageService
            , ICloudLogService cloudLogService,
            ITrackEventsServices trackEventsServices)
            : base(navigationService
                  , pageDialogService
                  , pageDialog
                  , settingsService
                  , lOActivityService
                  , quizService
                  , dialogService
                  , lodingPageService
                  , cloudLogService
                   , trackEventsServices)
        {
            // Both commands are enabled only while the base class's CanNavigate is true;
            // ObservesCanExecute re-queries it whenever CanNavigate raises a property change.
            ReviewPreviousQuestionCommand = new DelegateCommand(() =>
            {
                ReviewPreviousQuestionHandler();
            }).ObservesCanExecute(() => CanNavigate);

            ReviewNextQuestionCommand = new DelegateCommand(() =>
            {
                ReviewNextQuestionHandler();
            }).ObservesCanExecute(() => CanNavigate);
        }

        /// <summary>
        /// A null response or one with QuizId 0 shows the same alert and navigates back. Quiz is
        /// replaced only when a response exists and carries error code 0, so any other outcome
        /// leaves Quiz at its previous value.
        /// </summary>
        private async Task FetchQuizDetails(int ActivityId, int QuizUserId)
        {
            QuizViewModel quizResponse = await _quizService.GetStudentQuizResultDetails(ActivityId, QuizUserId);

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
                // Mapster's Adapt builds a new QuizViewModel from the response.
                Quiz = quizResponse.Adapt<QuizViewModel>();
            }
        }

        public override async void Initialize(INavigationParameters parameters)
        {
            // Both keys are required; if either is missing nothing is fetched.
            if (parameters.ContainsKey("QuizActivity") && parameters.ContainsKey("QuizResult"))
            {
                QuizActivity = parameters.GetValue<QuizActivity>("QuizActivity");
                QuizResult = parameters.GetValue<QuizResultViewModel>("QuizResult");

                await ApplyQuizActivityDetailsInitializeFlow();
            }
        }

        public async Task ApplyQuizActivityDetailsInitializeFlow()
        {
            // RunSafe from the base class wraps the fetch; the QuizId check below then decides
            // whether the review starts.
            await RunSafe(FetchQuizDetails(QuizActivity.ActivityId, QuizResult.QuizUserId));

            if (Quiz.QuizId != 0)
            {
                // The base-class setup must run before CurrentQuestion is read below.
                InitializeNewQuiz();
                ValidatingMood = true;
                IsFirstIndex = true;
                // A UserChoice of 0 means the question was left blank, so IsAnswered is false only
                // in that case.
                if (CurrentQuestion.UserChoice == 0)
                {
                    CurrentQuestion.IsAnswered = false;
                }
                else
                {
                    CurrentQuestion.IsAnswered = true;
                }

                // The choice whose ChoiceId equals CorrectChoice gets Correct_Choice, and the one
                // matching a nonzero UserChoice gets IsQuestionAnswered. For example, with choices
                // 12, 13 and 14, CorrectChoice 12 and UserChoice 14, choice 12 gets Correct_Choice
                // 12, choice 14 gets IsQuestionAnswered true and choice 13 is untouched. These
                // flags are only ever set, never cleared.
                foreach (var item in CurrentQuestion.ListChoice)
                {
                    if (CurrentQuestion.CorrectChoice == item.ChoiceId)
                    {
                        item.Correct_Choice = CurrentQuestion.CorrectChoice;
                    }

                    if (CurrentQuestion.UserChoice != 0 && CurrentQuestion.UserChoice == item.ChoiceId)
                    {
                        item.IsQuestionAnswered = true;
                    }
                }
            }
        }

        private void ReviewNextQuestionHandler()
        {
            // Advances first and then compares the new index with QuestionList.Count, so the
            // last-question flag reflects the position after the move.
            QuestionIterator.next();
            QuestionIterator.currentIndex();
            if (QuestionIterator.currentIndex() == QuestionCollection.QuestionList.Count)
            {
                IsLastIndex = true;
            }

            IsFirstIndex = false;
            // The question and its choice flags are refreshed only when hasNext is true after the
            // advance; otherwise the displayed question stays as it was.
            if (QuestionIterator.hasNext())
            {
                CurrentQuestionIndex = QuestionIterator.currentIndex();
                CurrentQuestion = QuestionIterator.current();

                if (CurrentQuestion.UserChoice == 0)
                {
                    CurrentQuestion.IsAnswered = false;
                }
                else
                {
                    CurrentQuestion.IsAnswered = true;
                }

                // Same marking as in ApplyQuizActivityDetailsInitializeFlow, repeated each time a
                // question is shown.
                foreach (var item in CurrentQuestion.ListChoice)
                {
                    if (CurrentQuestion.CorrectChoice == item.ChoiceId)
                    {
                        item.Correct_Choice = CurrentQuestion.CorrectChoice;
                    }

                    if (CurrentQuestion.UserChoice != 0 && CurrentQuestion.UserChoice == item.ChoiceId)
                    {
                        item.IsQuestionAnswered = true;
                    }
                }
            }
        }

        private void ReviewPreviousQuestionHandler()
        {
            // Mirrors the next handler: it steps back, sets IsFirstIndex when the new index is 1,
            // clears IsLastIndex and refreshes the question only if hasPrevious is true.
            QuestionIterator.Previous();
            QuestionIterator.currentIndex();

            if (QuestionIterator.currentIndex() == 1)
            {
                IsFirstIndex = true;
            }

            IsLastIndex = false;
            if (QuestionIterator.hasPrevious())
            {
                CurrentQuestionIndex = QuestionIterator.currentIndex();
                CurrentQuestion = QuestionIterator.current();

                if (CurrentQuestion.UserChoice == 0)
                {
                    CurrentQuestion.IsAnswered = false;
                }
                else
                {
                    CurrentQuestion.IsAnswered = true;
                }

                foreach (var item in CurrentQuestion.ListChoice)
                {
                    if (CurrentQuestion.CorrectChoice == item.ChoiceId)
                    {
                        item.Correct_Choice = CurrentQuestion.CorrectChoice;
                    }

                    if (CurrentQuestion.UserChoice != 0 && CurrentQuestion.UserChoice == item.ChoiceId)
                    {
                        item.IsQuestionAnswered = true;
                    }
                }
            }
        }
    }
}
