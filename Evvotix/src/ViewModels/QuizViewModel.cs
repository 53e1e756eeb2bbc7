/*
 * Holds one quiz: its QuizId, QuizUserId, subject, unit and lesson identifiers, the ordered
 * questions, a duration, the quiz's degree, the student's degree and an Error. Every setter
 * returns early when the value is unchanged and otherwise raises a notification for that property
 * alone. No property is derived from another. QuizQuizViewModel reads ListQuestion with a 1-based
 * index, so position in the collection decides which question a given index shows.
 */
using System.Collections.ObjectModel;
using Prism.Mvvm;
using Evvotix.Models;

namespace Evvotix.ViewModels
{
    public class QuizViewModel : BindableBase
    {
        #region - Constructor -

        /// <summary>
        /// ListQuestion and Error start non-null, so QuizQuizViewModel can reach ListQuestion and
        /// views can bind to Error before any data arrives. Indexing a question still fails until
        /// questions are added.
        /// </summary>
        public QuizViewModel()
        {
            ListQuestion = new ObservableCollection<QuestionViewModel>();
            Error = new Error();
        }

        #endregion
        
        #region Quiz
        
        private int quizId;
        private int quizUserId;
        private string subjectId;
        private int unitId;
        private int lessonId;
        private ObservableCollection<QuestionViewModel> listQuestion;
        private int duration;
        private int quizDegree;
        private int studentDegree;
        private Error _error;

        #endregion

        #region - Properties -

        public int QuizId
        {
            get => quizId;
            set
            {
                if (quizId == value)
                    return;
                quizId = value;
                RaisePropertyChanged();
            }
        }

        public int QuizUserId
        {
            get => quizUserId;
            set
            {
                if (quizUserId == value)
                    return;
                quizUserId = value;
                RaisePropertyChanged();
            }
        }

        public string SubjectId
        {
            get => subjectId;
            set
            {
                // SubjectId is the only string identifier and is compared ordinally, so a
                // difference in case alone counts as a change.
                if (string.Equals(subjectId, value, System.StringComparison.Ordinal))
                    return;
                subjectId = value;
                RaisePropertyChanged();
            }
        }

        public int UnitId
        {
            get => unitId;
            set
            {
                if (unitId == value)
                    return;
                unitId = value;
                RaisePropertyChanged();
            }
        }

        public int LessonId
        {
            get => lessonId;
            set
            {
                if (lessonId == value)
                    return;
                lessonId = value;
                RaisePropertyChanged();
            }
        }

        public ObservableCollection<QuestionViewModel> ListQuestion
        {
            get => listQuestion;
            set
            {
                // Reference comparison: a new collection always notifies, while items added to the
                // existing one raise only the collection's own events.
                if (Equals(ListQuestion, value))
                    return;
                listQuestion = value;
                RaisePropertyChanged();
            }
        }

        public int Duration
        {
            get => duration;
            set
            {
                if (duration == value)
                    return;
                duration = value;
                RaisePropertyChanged();
            }
        }

        public int QuizDegree
        {
            get => quizDegree;
            set
            {
                if (quizDegree == value)
                    return;
                quizDegree = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// No check keeps StudentDegree within QuizDegree; each is stored as given.
        /// </summary>
        public int StudentDegree
        {
            get => studentDegree;
            set
            {
                if (studentDegree == value)
                    return;
                studentDegree = value;
                RaisePropertyChanged();
            }
        }

        public Error Error
        {
            get => _error;
            set
            {
                // Replacing the Error instance notifies; changes made inside the current Error are
                // not announced by this setter.
                if (Equals(_error, value))
                    return;
                _error = value;
                OnPropertyChanged(nameof(Error));
            }
        }

        #endregion
    }
}
