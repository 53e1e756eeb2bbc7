/*
 * Holds one subject's display data as a bindable model: names, term, counts of clips, exams,
 * questions, units and lessons, icons, points and flags. Each setter returns early when the new
 * value equals the stored one, so bindings hear only real changes. Otherwise it stores the value
 * and raises the matching name from PropertyNameConstants. Derived values are not stored:
 * SubjectFullName is built from three name properties and Progress from the points. For that
 * reason the setters of those inputs also raise the derived name. The classes further down add
 * unit lists, score texts and selection flags on top of this one.
 */
using System;
using Prism.Mvvm;
using EvvoTix.Core.Utilities;

namespace Evvotix.Models
{
    /// <summary>
    /// Extends BaseSubjectIndex, which supplies StudentPoints and the change-notification methods
    /// used below.
    /// </summary>
    public class Subject : BaseSubjectIndex
    {
        private string _subjectName;
        private string _coverImage;
        private int _term;
        private string _termName;
        private int _clipNo;
        private int _examNo;
        private int _qaNo;
        private int _unitNo;
        private int _lessonNo;
        private bool _subscribed;
        private string _iconOfList;
        private string _iconOfSlider;
        private string _coloredIcon;
        private string _IconBackground;
        /// <summary>
        /// Protected, unlike the other fields, so subclasses can reach it; the Progress getter
        /// below computes its value from points instead of returning this field.
        /// </summary>
        protected double _progress;
        private string _gradeName;
        private string _subjectPoints;
        private string _parentGuid;
        private bool _IsRemoving;
        private string _teacherGuide;
        private string _numeral;

        #region Data

        public string SubjectName
        {
            get => _subjectName;
            set
            {
                // Ordinal comparison treats null and empty as different values and counts a change
                // of letter case as a change.
                if (string.Equals(_subjectName, value, StringComparison.Ordinal))
                    return;
                _subjectName = value;
                // SubjectFullName is computed from this name, so views bound to it are told first,
                // then the name itself.
                OnPropertyChanged(PropertyNameConstants.SubjectFullName);
                OnPropertyChanged(PropertyNameConstants.SubjectName);
            }
        }

        /// <summary>
        /// Joins name, term name and grade name with single spaces; a null part becomes empty, so
        /// "Math", null and "Grade 4" give "Math  Grade 4" with two spaces.
        /// </summary>
        public string SubjectFullName => $"{SubjectName} {TermName} {GradeName}";

        public string CoverImage
        {
            get => _coverImage;
            set
            {
                if (string.Equals(_coverImage, value, StringComparison.Ordinal))
                    return;
                _coverImage = value;
                OnPropertyChanged(PropertyNameConstants.CoverImage);
            }
        }

        public int Term
        {
            get => _term;
            set
            {
                // Only TermName feeds SubjectFullName, so changing this number raises only its own
                // name.
                if (_term == value)
                    return;
                _term = value;
                OnPropertyChanged(PropertyNameConstants.Term);
            }
        }

        public string TermName
        {
            get => _termName;
            set
            {
                if (string.Equals(_termName, value, StringComparison.Ordinal))
                    return;
                _termName = value;
                // The full name includes the term name, so both are raised, as in SubjectName.
                OnPropertyChanged(PropertyNameConstants.SubjectFullName);
                OnPropertyChanged(PropertyNameConstants.TermName);
            }
        }

        public int ClipNo
        {
            get => _clipNo;
            set
            {
                if (_clipNo == value)
                    return;
                _clipNo = value;
                OnPropertyChanged(PropertyNameConstants.ClipNo);
            }
        }

        public int ExamNo
        {
            get => _examNo;
            set
            {
                if (_examNo == value)
                    return;
                _examNo = value;
                OnPropertyChanged(PropertyNameConstants.ExamNo);
            }
        }

        public int QANo
        {
            get => _qaNo;
            set
            {
                if (_qaNo == value)
                    return;
                _qaNo = value;
                OnPropertyChanged(PropertyNameConstants.QANo);
            }
        }

        public int UnitNo
        {
            get => _unitNo;
            set
            {
                if (_unitNo == value)
                    return;
                _unitNo = value;
                OnPropertyChanged(PropertyNameConstants.UnitNo);
            }
        }

        public int LessonNo
        {
            get => _lessonNo;
            set
            {
                if (_lessonNo == value)
                    return;
                _lessonNo = value;
                OnPropertyChanged(PropertyNameConstants.LessonNo);
            }
        }

        public bool Subscribed
        {
            get => _subscribed;
            set
            {
                if (_subscribed == value)
                    return;
                _subscribed = value;
                OnPropertyChanged(PropertyNameConstants.Subscribed);
            }
        }

        public string IconOfList
        {
            get => _iconOfList;
            set
            {
                if (string.Equals(_iconOfList, value, StringComparison.Ordinal))
                    return;
                _iconOfList = value;
                OnPropertyChanged(PropertyNameConstants.IconOfList);
            }
        }

        public string IconOfSlider
        {
            get => _iconOfSlider;
            set
            {
                if (string.Equals(_iconOfSlider, value, StringComparison.Ordinal))
                    return;
                _iconOfSlider = value;
                OnPropertyChanged(PropertyNameConstants.IconOfSlider);
            }
        }

        public string ColoredIcon
        {
            get => _coloredIcon;
            set
            {
                if (string.Equals(_coloredIcon, value, StringComparison.Ordinal))
                    return;
                _coloredIcon = value;
                OnPropertyChanged(PropertyNameConstants.ColoredIcon);
            }
        }

        public string IconBackground
        {
            // The field is stored without a leading '#' and the getter adds one, so "FF8800" reads
            // back as "#FF8800", and a null field reads as "#".
            get => '#' + _IconBackground;
            set
            {
                // Compares against the raw field, not against the '#'-prefixed value the getter
                // returns.
                if (string.Equals(_IconBackground, value, StringComparison.Ordinal))
                    return;
                _IconBackground = value;
                OnPropertyChanged(PropertyNameConstants.IconBackground);
            }
        }

        public virtual double Progress
        {
            get => StudentPoints * 100d / Convert.ToDouble(SubjectPoints) / 100d;
            set
            {
                if (_progress == value)
                    return;
                _progress = value;
                OnPropertyChanged(PropertyNameConstants.Progress);
            }
        }

        public string GradeName
        {
            get => _gradeName;
            set
            {
                if (string.Equals(_gradeName, value, StringComparison.Ordinal))
                    return;
                _gradeName = value;
                OnPropertyChanged(PropertyNameConstants.SubjectFullName);
                OnPropertyChanged(PropertyNameConstants.GradeName);
            }
        }

        public string SubjectPoints
        {
            get => _subjectPoints;
            set
            {
                if (string.Equals(_subjectPoints, value, StringComparison.Ordinal))
                    return;
                _subjectPoints = value;
                // Progress is derived from these points, so it is raised along with them.
                OnPropertyChanged(PropertyNameConstants.Progress);
                OnPropertyChanged(PropertyNameConstants.SubjectPoints);
            }
        }

        public string ParentGuid
        {
            get => _parentGuid;
            set
            {
                if (string.Equals(_parentGuid, value, StringComparison.Ordinal))
                    return;
                _parentGuid = value;
                OnPropertyChanged(PropertyNameConstants.ParentGuid);
            }
        }
        #endregion

        public override string ToString()
        {
            // Uses the same format as SubjectFullName.
            return $"{SubjectName} {TermName} {GradeName}";
        }

        public bool IsRemoving
        {
            get => _IsRemoving;
            set
            {
                if (_IsRemoving == value)
                    return;
                _IsRemoving = value;
                // Prism's parameterless RaisePropertyChanged takes the caller's member name, here
                // IsRemoving, instead of a constant.
                RaisePropertyChanged();
            }
        }

        public string TeacherGuide
        {
            get => _teacherGuide;
            set
            {
                if (string.Equals(_teacherGuide, value, StringComparison.Ordinal))
                    return;
                _teacherGuide = value;
                OnPropertyChanged(PropertyNameConstants.TeacherGuide);
            }
        }

        public string Numeral
        {
            get => _numeral;
            set
            {
                if (string.Equals(_numeral, value, StringComparison.Ordinal))
                    return;
                _numeral = value;
                OnPropertyChanged(PropertyNameConstants.Numeral);
            }
        }
    }
}
