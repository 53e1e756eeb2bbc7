/*
 * Abstract bindable base for a learning activity. It holds ids, names, file and thumbnail strings,
 * size, points, status and progress, and leaves the scoring rule to subclasses through
 * UpdateStudentPoints. Every setter compares against the stored value first, and only then stores
 * the value and raises a change notification, so assigning the same value again causes no refresh.
 * String fields compare ordinally, so values that differ only in case count as changes.
 */
using System.ComponentModel.DataAnnotations;
using Prism.Mvvm;
using Evvotix.Validator.CustomDataAnnotation;
using Xamarin.Forms;

namespace Evvotix.Models
{
    public abstract class LOBaseActivity : BindableBase
    {
        public LOBaseActivity()
        {
        }

        /// <summary>
        /// Chains to the parameterless constructor, then sets Id and LessonId through their
        /// setters. Both raise change notifications unless the argument is 0, which equals the
        /// field's default and returns early.
        /// </summary>
        public LOBaseActivity(int loId, int lessonId)
            : this()
        {
            Id = loId;
            LessonId = lessonId;
        }

        /// <summary>
        /// Subclasses decide how a result code turns into points and progress; this base class
        /// holds the values but has no rule of its own.
        /// </summary>
        public abstract void UpdateStudentPoints(int code);

        private int id;
        public int Id
        {
            get => id;
            set
            {
                if (id == value) return;
                id = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// acitvityId is kept apart from id: Id is set from the constructor's loId, while
        /// AcitvityId is only set through its property.
        /// </summary>
        private int acitvityId;

        public int AcitvityId
        {
            get => acitvityId;
            set
            {
                if (acitvityId == value) return;

                acitvityId = value;
                RaisePropertyChanged();
            }
        }

        private string name;

        public string Name
        {
            get => name;
            set
            {
                if (string.Equals(name, value, System.StringComparison.Ordinal)) return;
                name = value;
                RaisePropertyChanged();
            }
        }

        private int type;

        public int Type
        {
            get => type;
            set
            {
                if (type == value) return;
                type = value;
                RaisePropertyChanged();
            }
        }
        private string typeLabel;
        public string TypeLabel
        {
            get => typeLabel;
            set
            {
                if (string.Equals(typeLabel, value, System.StringComparison.Ordinal)) return;
                typeLabel = value;
                RaisePropertyChanged();
            }
        }

        private string myFile;

        public string MyFile
        {
            get => myFile;
            set
            {
                if (string.Equals(myFile, value, System.StringComparison.Ordinal)) return;
                myFile = value;
                RaisePropertyChanged();
            }
        }

        private int w;

        /// <summary>
        /// W and H notify through OnPropertyChanged rather than RaisePropertyChanged, with the same
        /// compare-first guard.
        /// </summary>
        public int W { get { return w; } set { if (w != value) { w = value;  OnPropertyChanged(); } } }

        private int h;
        public int H { get { return h; } set { if (h != value) { h = value;  OnPropertyChanged(); } } }

        private int unitId;

        public int UnitId
        {
            get => unitId;
            set
            {
                if (unitId == value) return;

                unitId = value;
                RaisePropertyChanged();
            }
        }

        private int lessonId;

        public int LessonId
        {
            get => lessonId;
            set
            {
                if (lessonId == value) return;

                lessonId = value;
                RaisePropertyChanged();
            }
        }

        private string subject;

        public string Subject
        {
            get => subject;
            set
            {
                if (string.Equals(subject, value, System.StringComparison.Ordinal)) return;
                subject = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// KnldBank compares with != on strings, which is ordinal in C#, matching the string.Equals
        /// guards of the other setters.
        /// </summary>
        private string knldBank;
        public string KnldBank { get { return knldBank; } set { if (knldBank != value) { knldBank = value; OnPropertyChanged(); } } }

        private string thum;

        public string Thum
        {
            get => thum;
            set
            {
                if (string.Equals(thum, value, System.StringComparison.Ordinal)) return;

                thum = value;
                RaisePropertyChanged();
            }
        }

        private int loPoints;

        public int LoPoints
        {
            get => loPoints;
            set
            {
                if (loPoints == value) return;

                loPoints = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// StudentPoints is a double while LoPoints is an int, so a subclass can store fractional
        /// earned points. The guard uses exact ==, so only an identical value is skipped.
        /// </summary>
        private double studentPoints;

        public double StudentPoints
        {
            get => studentPoints;
            set
            {
                if (studentPoints == value) return;

                studentPoints = value;
                RaisePropertyChanged();
            }
        }

        private int status;

        public int Status
        {
            get => status;
            set
            {
                if (status == value) return;

                status = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Progress is also compared with exact equality, and the base class puts no range on it.
        /// </summary>
        private double progress;

        public double Progress
        {
            get => progress;
            set
            {
                if (progress == value) return;
                progress = value;
                RaisePropertyChanged();
            }
        }
    }
}
