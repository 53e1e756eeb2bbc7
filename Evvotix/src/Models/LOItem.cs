/*
 * Bindable learning-item model that can be built from a Listactivity DTO and that turns page
 * result codes into progress and earned points. It carries the same id, name, type, file, points
 * and progress members as LOBaseActivity, plus subject index, numeral, orientation, filter image
 * and Premium, but it does not derive from it. Setting Subject also announces RightToLeft and
 * LOFlowDirection, which are computed from the subject text on every read. Every setter skips
 * equal values, so a notification fires only on a real change.
 */
using System.ComponentModel.DataAnnotations;
using Prism.Mvvm;
using Evvotix.Helpers;
using Evvotix.Validator.CustomDataAnnotation;
using Xamarin.Forms;

namespace Evvotix.Models
{
    public class LOItem : BindableBase
    {
        public LOItem()
        {
        }

        /// <summary>
        /// Runs the empty parameterless constructor first, then sets Id and LessonId through their
        /// setters. A 0 argument leaves the default in place and raises nothing.
        /// </summary>
        public LOItem(int loId, int lessonId)
            : this()
        {
            Id = loId;
            LessonId = lessonId;
        }

        /// <summary>
        /// Construct LoItem from DTO
        /// </summary>
        /// <param name="listactivity">DTO object that have it all LoItem info</param>
        public LOItem(DTO.Listactivity listactivity)
        {
            // Copies the DTO field by field through the public setters, so each non-default value
            // raises its own notification, and the Subject assignment also raises RightToLeft and
            // LOFlowDirection. Members not mapped here, such as MyFile, Thum, Orientation and
            // Progress, keep their defaults, so Progress starts at 0 even when StudentPoints is
            // not 0.
            Id = listactivity.LOId;
            Subject = listactivity.Subject;
            LessonId = listactivity.LessonId;
            AcitvityId = listactivity.ActivityId;
            Name = listactivity.ActivityName;
            Type = listactivity.ActivityTypeId;
            LoPoints = listactivity.ActivityDegree;
            // StudentDegree is stored in StudentPoints as given; here it is not derived from
            // LoPoints, unlike in UpdateStudentPoints.
            StudentPoints = listactivity.StudentDegree;
            Status = listactivity.ActivityStatus;
            Premium = listactivity.Premium;
        }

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

        private SubjectIndex currentSubject;
        public SubjectIndex CurrentSubject
        {
            get
            {
                return currentSubject;
            }
            set
            {
                // Uses the static object.Equals, so two nulls count as equal; otherwise the
                // value's own Equals override decides.
                if (Equals(currentSubject, value)) return;
                currentSubject = value;
                RaisePropertyChanged();
            }
        }

        private string numeral;

        public string Numeral
        {
            get => numeral;
            set
            {
                if (string.Equals(numeral, value, System.StringComparison.Ordinal)) return;
                numeral = value;
                RaisePropertyChanged();
            }
        }


        private int orientation;

        public int Orientation
        {
            get => orientation;
            set
            {
                if (orientation == value) return;
                orientation = value;

                RaisePropertyChanged();
            }
        }

        private string filterImage;

        public string FilterImage
        {
            get => filterImage;
            set
            {
                if (string.Equals(filterImage, value, System.StringComparison.Ordinal)) return;

                filterImage = value;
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
                // Both derived direction properties read subject, so they are announced right
                // after the field is updated and before Subject itself.
                OnPropertyChanged(nameof(RightToLeft));
                OnPropertyChanged(nameof(LOFlowDirection));
                RaisePropertyChanged();
            }
        }

        private string knldBank;
        public string KnldBank { get { return knldBank; } set { if (knldBank != value) { knldBank = value;  OnPropertyChanged(); } } }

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

        private bool premium;

        public bool Premium
        {
            get => premium;
            set
            {
                if (premium == value) return;

                premium = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// True for a null or empty subject and for any subject that does not contain "Eng" with
        /// that exact casing. For example, "English" gives false and "Arabic" gives true.
        /// </summary>
        public bool RightToLeft { get { if (string.IsNullOrEmpty(this.subject)) return true; if (!this.subject.Contains("Eng")) return true; else return false; } }

        Xamarin.Forms.FlowDirection _flowDirection;
        public Xamarin.Forms.FlowDirection LOFlowDirection
        {
            get
            {
                // A null or empty subject defaults to right-to-left. Otherwise the test ignores
                // case: "ENGLISH" lowers to "english", contains "eng", and gives LeftToRight.
                if (string.IsNullOrEmpty(this.subject)) return _flowDirection = Xamarin.Forms.FlowDirection.RightToLeft;
                // The getter recomputes the direction from subject on each read and stores it in
                // _flowDirection, so a value stored through the setter only lasts until the next
                // read.
                return _flowDirection = this.subject.ToLower().Contains("eng") ? Xamarin.Forms.FlowDirection.LeftToRight : Xamarin.Forms.FlowDirection.RightToLeft;
            }
            set
            {
                if (_flowDirection == value) return;
                _flowDirection = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Applies a result code reported by the item's page: codes 1 to 4 give 25 to 100 percent
        /// progress and the same share of LoPoints as StudentPoints. Progress never goes down, so a
        /// lower code, or -1 for no result, leaves both as they are.
        /// </summary>
        public void UpdateStudentPoints(int code)
        {
            // Example with LoPoints 20 and Progress 0: code 3 maps to 75, which exceeds 0, so
            // Progress becomes 75 and StudentPoints becomes 20 * 75 / 100 = 15. A later code 2
            // maps to 50, which is not above 75, so nothing changes.
            double newProgress = UpdateProgress(code);
            // An equal value also returns, so a repeated code does not recompute StudentPoints
            // even if LoPoints has changed since.
            if (newProgress <= Progress) return;
            Progress = newProgress;
            // LoPoints * newProgress is an int times a double, so the product is a double and
            // fractions survive: LoPoints 10 with code 1 gives 10 * 25 / 100 = 2.5.
            StudentPoints = LoPoints * newProgress / 100;
        }

        /// <summary>
        /// Maps result codes 1 to 4 onto 25, 50, 75 and 100. Every other code gives 0, which the
        /// caller treats as no gain whenever Progress is 0 or above.
        /// </summary>
        double UpdateProgress(int code)
        {
            if (code == 1) return 25;
            if (code == 2) return 50;
            if (code == 3) return 75;
            if (code == 4) return 100;
            return 0;
        }
    }
}
