/*
 * Returns a teacher's classes with an Error, where each class row is bindable so a list can show
 * it and update it in place. Every setter compares with the stored value first and returns early
 * when nothing changed. Otherwise it stores the value and raises a change for that one property.
 * Besides the class data, each row carries an IsSelected flag for selection state in a list.
 */
using System;
using System.Collections.Generic;
using Prism.Mvvm;
using Evvotix.Models;

namespace Evvotix.DTO.Teacher
{
    /// <summary>
    /// ListTeacherClass has no initializer, so it is null until assigned and needs a check before
    /// iterating.
    /// </summary>
    public class TeacherClassDTO
    {
        public List<Listteacherclass> ListTeacherClass { get; set; }
        public Error Error { set; get; }

    }
    /// <summary>
    /// Bindable row for one class; ClassId and StudentNo are ints, so they read 0 until assigned,
    /// and assigning 0 on a new row raises nothing.
    /// </summary>
    public class Listteacherclass : BindableBase
    {
        private int _classId;

        public int ClassId
        {
            get => _classId;
            set
            {
                if (_classId == value)
                {
                    return;
                }

                _classId = value;
                OnPropertyChanged(nameof(ClassId));
            }
        }

        private string _teacherId;

        public string TeacherId
        {
            get => _teacherId;
            set
            {
                // Ordinal comparison: "ab" and "AB" differ and notify, while two nulls match and
                // stay silent.
                if (string.Equals(_teacherId, value, StringComparison.Ordinal))
                {
                    return;
                }

                _teacherId = value;
                OnPropertyChanged(nameof(TeacherId));
            }
        }

        private string _className;

        public string ClassName
        {
            get => _className;
            set
            {
                if (string.Equals(_className, value, StringComparison.Ordinal))
                {
                    return;
                }

                _className = value;
                OnPropertyChanged(nameof(ClassName));
            }
        }

        private string _subjectName;

        public string SubjectName
        {
            get => _subjectName;
            set
            {
                if (string.Equals(_subjectName, value, StringComparison.Ordinal))
                {
                    return;
                }

                _subjectName = value;
                OnPropertyChanged(nameof(SubjectName));
            }
        }

        private string _description;

        public string Description
        {
            get => _description;
            set
            {
                if (string.Equals(_description, value, StringComparison.Ordinal))
                {
                    return;
                }

                _description = value;
                OnPropertyChanged(nameof(Description));
            }
        }

        private int _studentNo;

        public int StudentNo
        {
            get => _studentNo;
            set
            {
                if (_studentNo == value)
                {
                    return;
                }

                _studentNo = value;
                OnPropertyChanged(nameof(StudentNo));
            }
        }

        /// <summary>
        /// Starts false, so a first assignment of false leaves the row unchanged and raises no
        /// event.
        /// </summary>
        private bool _isActive;

        public bool IsActive
        {
            get => _isActive;
            set
            {
                if (_isActive == value)
                {
                    return;
                }

                _isActive = value;
                OnPropertyChanged(nameof(IsActive));
            }
        }

        /// <summary>
        /// SubjectId is a string key, unlike the int ClassId.
        /// </summary>
        private string _subjectId;

        public string SubjectId
        {
            get => _subjectId;
            set
            {
                if (string.Equals(_subjectId, value, StringComparison.Ordinal))
                {
                    return;
                }

                _subjectId = value;
                OnPropertyChanged(nameof(SubjectId));
            }
        }

        /// <summary>
        /// Backing field for selection state; a new row starts unselected.
        /// </summary>
        private bool isSelected;
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                if (isSelected == value)
                {
                    return;
                }

                // SetProperty stores the value, takes the property name from the calling member,
                // and raises its change event.
                SetProperty(ref isSelected, value);
                this.RaisePropertyChanged(nameof(IsSelected));
            }
        }
    }


}
