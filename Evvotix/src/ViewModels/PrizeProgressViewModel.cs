/*
 * Holds the figures for a prize-progress display: a list of per-subject progress items, the
 * student's points, a total, another reward value with its maximum, and an Error. Every setter
 * compares against the current value and returns early when they are equal. Otherwise it stores
 * the value and raises a change notification for that property only. Nothing is derived from or
 * shared between properties.
 */
using System.Collections.Generic;
using Evvotix.Models;

namespace Evvotix.ViewModels
{
    using Prism.Services;
    using Prism.Navigation;
    using Prism.Mvvm;

    public class PrizeProgressViewModel : BindableBase
    {
        private List<SubjectprogressViewModel> _subjectProgress;
        private double _studentPoints;
        private int _totalPoints;
        private int _otherRewardPointsValue;
        private int _otherRewardPointsMaxValue;
        private Error _error;

        /// <summary>
        /// Starts with an empty list, so bindings see zero items rather than null.
        /// </summary>
        public PrizeProgressViewModel()
        {
            SubjectProgress = new List<SubjectprogressViewModel>();
        }
       
        public List<SubjectprogressViewModel> SubjectProgress
        {
            get => _subjectProgress;
            set
            {
                // List<T> does not override Equals, so this is a reference check: a new list with
                // the same items still notifies. Adding to the existing list notifies nothing,
                // because List<T> raises no change events.
                if (Equals(SubjectProgress, value))
                {
                    return;
                }
                _subjectProgress = value;
                OnPropertyChanged();
            }
        }
        
        public double StudentPoints
        {
            get => _studentPoints;
            set
            {
                // StudentPoints is a double compared exactly, so 2.5 followed by 2.5000001 counts
                // as a change.
                if (_studentPoints == value)
                {
                    return;
                }
                _studentPoints = value;
                OnPropertyChanged();
            }
        }

        public int TotalPoints
        {
            get => _totalPoints;
            set
            {
                if (_totalPoints == value)
                {
                    return;
                }
                _totalPoints = value;
                OnPropertyChanged();
            }
        }
        
        public int OtherRewardPointsValue
        {
            get => _otherRewardPointsValue;
            set
            {
                if (_otherRewardPointsValue == value)
                {
                    return;
                }
                _otherRewardPointsValue = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// No clamping is applied against OtherRewardPointsValue, so a value below it, or a value
        /// above this maximum, is stored as given.
        /// </summary>
        public int OtherRewardPointsMaxValue
        {
            get => _otherRewardPointsMaxValue;
            set
            {
                if (_otherRewardPointsMaxValue == value)
                {
                    return;
                }
                _otherRewardPointsMaxValue = value;
                OnPropertyChanged();
            }
        }

        public Error Error
        {
            get => _error;
            set
            {
                if (Equals(_error, value))
                    return;
                _error = value;
                OnPropertyChanged(nameof(Error));
            }
        }
    }
}
