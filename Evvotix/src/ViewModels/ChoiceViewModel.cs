/*
 * Holds one answer option of a question for binding: its id, type and text, the id of the correct
 * option, and flags for whether the user checked it and whether the question was answered. Each
 * setter returns early on an equal value, so no change notice is raised for a repeated assignment.
 * IsCorrectAnswer is computed from Correct_Choice and ChoiceId, so the setters of both of those
 * also announce IsCorrectAnswer as changed.
 */
using Prism.Mvvm;
using System;

namespace Evvotix.ViewModels
{
    public class ChoiceViewModel : BindableBase
    {
        private int choiceId;

        public int ChoiceId
        {
            get { return choiceId; }
            set
            {
                if (choiceId == value)
                    return;
                choiceId = value;
                // IsCorrectAnswer is read from ChoiceId, so a bound view has to re-read it here;
                // without this notice it would keep showing the old result.
                OnPropertyChanged(nameof(IsCorrectAnswer));
                RaisePropertyChanged();
            }
        }

        private int choiceType;

        public int ChoiceType
        {
            get { return choiceType; }
            set
            {
                if (choiceType == value)
                    return;
                choiceType = value;
                RaisePropertyChanged();
            }
        }

        private string choiceContent;

        public string ChoiceContent
        {
            get { return choiceContent; }
            set
            {
                // Ordinal comparison is case-sensitive, so text that differs only in letter case
                // still counts as a change and raises a notice.
                if (string.Equals(choiceContent, value, StringComparison.Ordinal))
                    return;
                choiceContent = value;
                RaisePropertyChanged();
            }
        }

        private int correct_choice;

        public int Correct_Choice
        {
            get { return correct_choice; }
            set
            {
                if (correct_choice == value)
                    return;
                correct_choice = value;
                // A new correct id can flip IsCorrectAnswer, so its change is raised as well.
                RaisePropertyChanged(); RaisePropertyChanged(nameof(IsCorrectAnswer));
            }
        }
        bool _ischecked;
        public bool IsChecked { get => _ischecked; set {
                if (_ischecked == value)
                {
                    return;
                }
                _ischecked = value;
                RaisePropertyChanged();
            } }
        private bool _isCorrectAnswer;
        public bool IsCorrectAnswer
        {
            get
            {
                // Computed on every read rather than taken from the stored field. For example,
                // ChoiceId 3 with Correct_Choice 3 gives true, and Correct_Choice 5 gives false.
                // The value given to the setter is not read by this getter.
                if (Correct_Choice != ChoiceId)
                    return false;

                return true;
            }
            set
            {
                if (_isCorrectAnswer == value)
                {
                    return;
                }
                _isCorrectAnswer = value;
                RaisePropertyChanged();
            }
        }
        private bool _isQuestionAnswered;

        public bool IsQuestionAnswered
        {
            get { return _isQuestionAnswered; }
            set
            {
                if (_isQuestionAnswered == value)
                {
                    return;
                }
                _isQuestionAnswered = value;
                RaisePropertyChanged();
            } }

    }
}
