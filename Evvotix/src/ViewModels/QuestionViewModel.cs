/*
 * Represents one quiz question for binding: its id, type and text, the correct and user choice
 * numbers, its choices, an explanatory LOItem, a hint and four state flags. Setters return early
 * on an unchanged value and otherwise raise a notification for their own property. ImageExtension
 * is the one derived value. It is computed from QuestionType and the first choice, so the
 * QuestionType and ListChoice setters both also announce it.
 */
using System.Collections.ObjectModel;
using Prism.Mvvm;
using Evvotix.Models;

namespace Evvotix.ViewModels
{
    public class QuestionViewModel : BindableBase
    {
        #region - Constructor -

        /// <summary>
        /// An empty collection up front means bindings and callers iterating ListChoice see zero
        /// choices rather than null.
        /// </summary>
        public QuestionViewModel()
        {
            ListChoice = new ObservableCollection<ChoiceViewModel>();
        }

        #endregion

        #region Question

        private int questionId;
        private int questionType;
        private string _ImageExtension;
        private string questionText;
        private int correctChoice;
        private int userChoice;
        private ObservableCollection<ChoiceViewModel> listChoice;
        private LOItem explanatoryLO;
        private string hint;
        private bool _IsAnswered;
        private bool _IsCorrectChoice;
        private bool _Validated;
        private bool _IsSelected;

        #endregion

        #region - Properties -

        public int QuestionId
        {
            get => questionId;
            set
            {
                if (questionId == value)
                    return;
                questionId = value;
                RaisePropertyChanged();
            }
        }

        public int QuestionType
        {
            get => questionType;
            set
            {
                if (questionType == value)
                    return;
                questionType = value;
                // ImageExtension depends on the type, so its binding is refreshed before this
                // property's own notification.
                OnPropertyChanged(nameof(ImageExtension));
                RaisePropertyChanged();
            }
        }

        public string ImageExtension
        {
            get
            {
                // Only type 2 has an extension: the last three characters of the first choice's
                // content. So "map.png" gives "png" and "photo.jpeg" gives "peg". Every other type
                // gives an empty string.
                if (questionType == 2)
                {
                    // Needs at least one choice whose content is non-null and at least three
                    // characters long; otherwise the indexer, Length or Substring throws.
                    return ListChoice[0].ChoiceContent.Substring(ListChoice[0].ChoiceContent.Length - 3);
                }
                else
                {
                    return string.Empty;
                }
            }
            set
            {
                if (string.Equals(_ImageExtension, value, System.StringComparison.Ordinal))
                    return;
                _ImageExtension = value;
                RaisePropertyChanged();
            }
        }

        public string QuestionText
        {
            get => questionText;
            set
            {
                if (string.Equals(questionText, value, System.StringComparison.Ordinal))
                    return;
                questionText = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// QuizQuizViewModel compares this number against each choice's ChoiceId to find the
        /// correct choice.
        /// </summary>
        public int CorrectChoice
        {
            get => correctChoice;
            set
            {
                if (correctChoice == value)
                    return;
                correctChoice = value;
                RaisePropertyChanged();
            }
        }

        public int UserChoice
        {
            get => userChoice;
            set
            {
                if (userChoice == value)
                    return;
                userChoice = value;
                RaisePropertyChanged();
            }
        }

        public ObservableCollection<ChoiceViewModel> ListChoice
        {
            get => listChoice;
            set
            {
                // Reference equality: a different collection with equal content still notifies.
                // Items added to the current collection raise only the collection's own events,
                // not an ImageExtension notification.
                if (Equals(ListChoice, value))
                    return;
                listChoice = value;
                RaisePropertyChanged();
                OnPropertyChanged(nameof(ImageExtension));
            }
        }

        public LOItem ExplanatoryLO
        {
            get => explanatoryLO;
            set
            {
                if (Equals(explanatoryLO, value))
                    return;
                explanatoryLO = value;
                RaisePropertyChanged();
            }
        }

        public string Hint
        {
            get => hint;
            set
            {
                if (string.Equals(hint, value, System.StringComparison.Ordinal))
                    return;
                hint = value;
                RaisePropertyChanged();
            }
        }

        public bool IsAnswered
        {
            get => _IsAnswered;
            set
            {
                if (_IsAnswered == value)
                    return;
                _IsAnswered = value;
                RaisePropertyChanged();
            }
        }

        public bool IsCorrectChoice
        {
            get => _IsCorrectChoice;
            set
            {
                if (_IsCorrectChoice == value)
                    return;
                _IsCorrectChoice = value;
                RaisePropertyChanged();
            }
        }

        public bool Validated
        {
            get => _Validated;
            set
            {
                if (_Validated == value)
                    return;
                _Validated = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// QuizQuizViewModel sets this to true whenever it reads this question as the current one;
        /// nothing in this class resets it.
        /// </summary>
        public bool IsSelected
        {
            get => _IsSelected;
            set
            {
                if (_IsSelected == value)
                    return;
                _IsSelected = value;
                RaisePropertyChanged();
            }
        }

        #endregion
    }
}
