/*
 * Walks through a QuizViewModel's questions one at a time by a 1-based Index, where 0 means no
 * question is current. CurrentQuestion, CurrentChoiceList and CurrentQuestionText are derived from
 * Quiz and Index whenever Quiz is non-null. For that reason the Index and Quiz setters raise
 * notifications for them. Reading the current question also marks it selected, and reading the
 * choice list stamps the correct choice, so these getters have side effects that bindings trigger.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Prism.Mvvm;

namespace Evvotix.ViewModels
{
    public class QuizQuizViewModel : BindableBase
    {
        #region - Constructor -

        public QuizQuizViewModel()
        {
            Quiz = new QuizViewModel();
        }

        #endregion

        private int index;
        private QuizViewModel quiz;
        private QuestionViewModel currentQuestion;
        private ChoiceViewModel currentUserChoice;
        private string currentQuestionText;

        #region - Properties -

        public int Index
        {
            get => index;
            set
            {


                if (index == value)
                    return;

                // Index values from 1 to the question count are usable. A larger or negative value
                // makes the derived getters throw when they index ListQuestion.
                index = value;
                RaisePropertyChanged();
                RaisePropertyChanged(nameof(CurrentQuestion));
                RaisePropertyChanged(nameof(CurrentQuestionText));
                RaisePropertyChanged(nameof(CurrentChoiceList));
                // These names are raised as plain strings, so a typo in them produces no compile
                // error.
                RaisePropertyChanged("NextArrowShow");
                RaisePropertyChanged("LastIndexQuizFinish");
                RaisePropertyChanged("IsValidating");
                RaisePropertyChanged("CurrentQuestionBullet");
            }
        }

        public QuizViewModel Quiz
        {
            get => quiz;
            set
            {
                if (Equals(quiz, value))
                    return;
                quiz = value;
                 OnPropertyChanged(nameof(CurrentQuestion));
                OnPropertyChanged(nameof(CurrentChoiceList));
                OnPropertyChanged(nameof(CurrentQuestionText));
                RaisePropertyChanged();
            }
        }

        public QuestionViewModel CurrentQuestion
        {
            get
            {
                if (Quiz != null)
                {
                    // Index 0 gives a fresh blank question. Otherwise Index 3 maps to
                    // ListQuestion[2], which is flagged IsSelected and kept in currentQuestion.
                    if (Index == 0)
                        return new QuestionViewModel();
                    
                    Quiz.ListQuestion[Index - 1].IsSelected = true;                   
                    return currentQuestion = Quiz.ListQuestion[Index - 1];
                }

                return currentQuestion = new QuestionViewModel();
            }

            set
            {
                if (Equals(currentQuestion, value))
                    return;
               currentQuestion = value;
                OnPropertyChanged(nameof(CurrentChoiceList));
                RaisePropertyChanged();
            }
        }

        public ObservableCollection<ChoiceViewModel> CurrentChoiceList
        {
            get
            {
                
                if (Quiz != null)
                {
                    if (Index == 0)
                        return new ObservableCollection<ChoiceViewModel>();

                    var choiceList1 = Quiz.ListQuestion[Index - 1].ListChoice;

                    // Finds the choice whose ChoiceId equals the question's CorrectChoice and
                    // copies that number into its Correct_Choice; with no match, nothing is
                    // stamped. This also reads CurrentQuestion, which marks the question selected.
                    var correctChoiceItem = choiceList1.Where(c => c.ChoiceId == CurrentQuestion.CorrectChoice)
                    .FirstOrDefault();
                    if (correctChoiceItem != null)
                        correctChoiceItem.Correct_Choice = CurrentQuestion.CorrectChoice;

                    // A new collection is returned on each read, but it holds the same choice
                    // objects. Changes to items therefore reach the question, while adding or
                    // removing entries does not.
                    var choiceList = new ObservableCollection<ChoiceViewModel>(choiceList1);
                    return choiceList;
                }

                return new ObservableCollection<ChoiceViewModel>();
            }
        }

        public ChoiceViewModel CurrentUserChoice
        {
            get => currentUserChoice;
            set
            {
                if (Equals(currentUserChoice, value))
                    return;
                currentUserChoice = value;
                RaisePropertyChanged();
            }
        }

        public string CurrentQuestionText
        {
            get
            {
                if (Quiz != null)
                {
                    if (Index == 0)
                        return string.Empty;
                    return Quiz.ListQuestion[Index - 1].QuestionText;
                }

                return string.Empty;
            }

            set
            {
                if (string.Equals(currentQuestionText, value, System.StringComparison.Ordinal))
                    return;
                currentQuestionText = value;
                RaisePropertyChanged();
            }
        }
        #endregion
    }
}
