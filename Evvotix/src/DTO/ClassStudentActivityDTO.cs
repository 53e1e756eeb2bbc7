/*
 * Wraps a list of activity rows with an Error. Each Listactivity row is a Prism BindableBase whose
 * setters skip equal values and otherwise store the new value and raise PropertyChanged, so bound
 * views refresh only on real changes. Two integer degrees feed a derived "activity / student" text
 * in FullDegree, and changing either degree raises a notice for FullDegree as well as for itself.
 * The FullDegree getter rebuilds that text on every read and writes it into its backing field, so
 * a value set from outside lasts only until the next read.
 */
using System;
using System.Collections.Generic;
using Prism.Mvvm;
using Evvotix.Models;
using Evvotix.Services;

namespace Evvotix.DTO
{
    public class ClassStudentActivityDTO
    {
        public List<Listactivity> ListActivity { get; set; }
        public Error Error { get; set; }
    }
    /// <summary>
    /// One activity row built for data binding; every property below follows the same compare,
    /// store, then notify order.
    /// </summary>
    public class Listactivity : BindableBase
    {
        private int activityId;

        public int ActivityId
        {
            get => activityId;
            set
            {
                // Returning early on an equal value stops PropertyChanged from firing when a
                // deserializer or view writes the same number again.
                if (activityId == value)
                {
                    return;
                }

                activityId = value;
                // OnPropertyChanged with no argument takes the calling member's name, here
                // ActivityId.
                OnPropertyChanged();
            }
        }

        private int activityTypeId;

        public int ActivityTypeId
        {
            get => activityTypeId;
            set
            {
                if (activityTypeId == value)
                {
                    return;
                }

                activityTypeId = value;
                OnPropertyChanged();
            }
        }

        private string activityType;

        public string ActivityType
        {
            get => activityType;
            set
            {
                // Ordinal comparison counts strings as equal only when every character matches
                // exactly, so a change in letter case alone still raises a notice; two nulls also
                // count as equal.
                if (string.Equals(activityType, value, StringComparison.Ordinal))
                {
                    return;
                }

                activityType = value;
                OnPropertyChanged();
            }
        }

        private string activityName;

        public string ActivityName
        {
            get => activityName;
            set
            {
                if (string.Equals(activityName, value, StringComparison.Ordinal))
                {
                    return;
                }

                activityName = value;
                OnPropertyChanged();
            }
        }

        private string description;

        public string Description
        {
            get => description;
            set
            {
                if (string.Equals(description, value, StringComparison.Ordinal))
                {
                    return;
                }

                description = value;
                OnPropertyChanged();
            }
        }

        private string subjectName;

        public string SubjectName
        {
            get => subjectName;
            set
            {
                if (string.Equals(subjectName, value, StringComparison.Ordinal))
                {
                    return;
                }

                subjectName = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// StudentCount is held as text, not a number, and is compared ordinally like the other
        /// string fields.
        /// </summary>
        private string studentCount;

        public string StudentCount
        {
            get => studentCount;
            set
            {
                if (string.Equals(studentCount, value, StringComparison.Ordinal))
                {
                    return;
                }
                studentCount = value;
                OnPropertyChanged();
            }
        }

        private string subject;

        public string Subject
        {
            get => subject;
            set
            {
                if (string.Equals(subject, value, StringComparison.Ordinal))
                {
                    return;
                }
                subject = value;
                OnPropertyChanged();
            }
        }

        private int studentActivityId;

        public int StudentActivityId
        {
            get => studentActivityId;
            set
            {
                if (studentActivityId == value)
                {
                    return;
                }

                studentActivityId = value;
                OnPropertyChanged();
            }
        }

        private string lessonName;

        public string LessonName
        {
            get => lessonName;
            set
            {
                if (string.Equals(lessonName, value, StringComparison.Ordinal))
                {
                    return;
                }

                lessonName = value;
                OnPropertyChanged();
            }
        }

        private int lessonId;

        public int LessonId
        {
            get => lessonId;
            set
            {
                if (lessonId == value)
                {
                    return;
                }

                lessonId = value;
                OnPropertyChanged();
            }
        }

        private DateTime startDate;

        public DateTime StartDate
        {
            get => startDate;
            set
            {
                // DateTime.Equals compares ticks only, so two values at the same instant but with
                // a different Kind count as equal and raise no notice.
                if (DateTime.Equals(startDate, value))
                {
                    return;
                }

                startDate = value;
                OnPropertyChanged();
            }
        }

        private DateTime endDate;

        public DateTime EndDate
        {
            get => endDate;
            set
            {
                if (DateTime.Equals(endDate, value))
                {
                    return;
                }

                endDate = value;
                OnPropertyChanged();
            }
        }

        private int activityStatus;

        public int ActivityStatus
        {
            get => activityStatus;
            set
            {
                if (activityStatus == value)
                {
                    return;
                }

                activityStatus = value;
                OnPropertyChanged();
            }
        }

        private int quizOrHomeworkId;

        public int QuizOrHomeworkId
        {
            get => quizOrHomeworkId;
            set
            {
                if (quizOrHomeworkId == value)
                {
                    return;
                }

                quizOrHomeworkId = value;
                OnPropertyChanged();
            }
        }

        private int loId;

        public int LOId
        {
            get => loId;
            set
            {
                if (loId == value)
                {
                    return;
                }

                loId = value;
                OnPropertyChanged();
            }
        }

        private bool isQuizAnswered;

        public bool IsQuizAnswered
        {
            get => isQuizAnswered;
            set
            {
                if (isQuizAnswered == value)
                {
                    return;
                }
                // SetProperty stores the value and raises PropertyChanged for IsQuizAnswered
                // through the caller's name.
                SetProperty(ref isQuizAnswered, value);
            }
        }

        /// <summary>
        /// With no access modifier these fields are private, like the named fields above.
        /// </summary>
        int studentDegree;

        public int StudentDegree
        {
            get => studentDegree;
            set
            {
                if (studentDegree == value)
                {
                    return;
                }
                // FullDegree is announced before StudentDegree so a bound label rereads the
                // combined text; with ActivityDegree 8 and StudentDegree changed from 0 to 10,
                // FullDegree then reads "8 / 10".
                studentDegree = value;
                OnPropertyChanged(nameof(FullDegree));
                OnPropertyChanged(nameof(StudentDegree));
            }
        }

        int activityDegree;

        public int ActivityDegree
        {
            get => activityDegree;
            set
            {
                if (activityDegree == value)
                {
                    return;
                }
                activityDegree = value;
                // Same pairing as StudentDegree: FullDegree depends on this value, so it is
                // announced too.
                OnPropertyChanged(nameof(FullDegree));
                OnPropertyChanged(nameof(ActivityDegree));
            }
        }

        bool isPremiumSubject;

        /// <summary>
        /// Premium is backed by the field isPremiumSubject, and its notice names Premium
        /// explicitly.
        /// </summary>
        public bool Premium
        {
            get => isPremiumSubject;
            set
            {
                if (isPremiumSubject == value)
                {
                    return;
                }
                isPremiumSubject = value;
                OnPropertyChanged(nameof(Premium));
            }
        }

        string fullDegree;

        public string FullDegree
        {
            get
            {
                // Activity degree comes first, then student degree, separated by " / "; 8 and 10
                // give "8 / 10", and two unset degrees give "0 / 0".
                var degree = $"{ActivityDegree} / {StudentDegree}";

                // The assignment overwrites the backing field on every read, so text stored by the
                // setter is replaced the next time FullDegree is read.
                return fullDegree = degree;
            }
            set
            {
                // The setter compares against the last text computed or stored; since any read
                // recomputes it, setting text equal to the current degrees raises nothing.
                if (string.Equals(fullDegree, value, StringComparison.Ordinal))
                {
                    return;
                }

                fullDegree = value;
                // RaisePropertyChanged also takes the caller's name, here FullDegree.
                RaisePropertyChanged();
            }
        }
    }
}
