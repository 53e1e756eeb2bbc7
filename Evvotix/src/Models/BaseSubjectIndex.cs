/*
 * Bindable subject entry holding a subject id, the student's points and a text direction derived
 * from the id. Changing SubjectId raises notifications for both FlowDirection and SubjectId, so
 * bindings re-read the derived direction.
 */
using Prism.Mvvm;
using System;
using Xamarin.Forms;

namespace Evvotix.Models
{
    public class BaseSubjectIndex : BindableBase
    {
        private string _subjectId;
        public string SubjectId
        {
            get { return _subjectId; }
            set
            {
                if (string.Equals(_subjectId, value, StringComparison.Ordinal))
                    return;

                _subjectId = value;
                OnPropertyChanged(nameof(FlowDirection));
         
                OnPropertyChanged(nameof(SubjectId));
            }
        }

        private double _studentPoints;
        public double StudentPoints
        {
            get { return _studentPoints; }
            set
            {
                if (_studentPoints == value)
                    return;

                _studentPoints = value;
                RaisePropertyChanged(nameof(StudentPoints));
            }
        }
        private FlowDirection _flowDirection;
        public FlowDirection FlowDirection
        {
            // The getter recomputes the direction on every read and stores it, so a value given to
            // the setter is replaced on the next read. Example: "Eng101" gives LeftToRight, while
            // null, empty or "english" give RightToLeft, because Contains is case-sensitive.
            get
            {
                if (string.IsNullOrEmpty(SubjectId))
                    return _flowDirection=FlowDirection.RightToLeft;
                return _flowDirection = SubjectId.Contains("Eng") ? FlowDirection.LeftToRight : FlowDirection.RightToLeft;
            }
            set
            {
                if (_flowDirection == value)
                    return;

                _flowDirection = value;
                RaisePropertyChanged(nameof(FlowDirection));
            }

        }
    }
}
