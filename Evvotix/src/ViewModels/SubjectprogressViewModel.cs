/*
 * Bindable record of one subject's progress for a user (ids, name, term, a progress value and a
 * hex color), followed by two plain data classes describing a subject's prize list.
 * SubjectRingColor derives a Xamarin.Forms color from the SubjectColor string, and the
 * SubjectColor setter raises the ring color's change as well so that bindings to it refresh. The
 * two prize classes use auto-properties without change notification, so later edits to them raise
 * no change events.
 */
using Prism.Mvvm;


using System;
using System.Collections.Generic;

namespace Evvotix.ViewModels
{
    public partial class SubjectprogressViewModel : BindableBase
    {
        public SubjectprogressViewModel()
        {
            // Seeds _SubjectColor with white and fills the private BaseUrl and PrizesName with
            // fixed values.
            _SubjectColor = Xamarin.Forms.Color.White;
            BaseUrl = "https://www.evvotix.example/media/lmsApp/rewards/";
            PrizesName = new List<string>() { "pronz", "silver", "gold", "platin", "cub" };

        }

        private string userId;

        public string UserId
        {
            get => userId;

            set
            {
                if (string.Equals(userId, value))
                {
                    return;
                }
                userId = value;
                RaisePropertyChanged("UserId");
            }
        }

        private string subjectId;

        public string SubjectId
        {
            get { return subjectId; }
            set
            {
                if (string.Equals(subjectId, value))
                {
                    return;
                }
                subjectId = value;
                RaisePropertyChanged("SubjectId");
            }
        }

        private string subjectName;
        public string SubjectName
        {
            get => subjectName;
            set
            {
                if (string.Equals(subjectName, value))
                {
                    return;
                }
                subjectName = value;
                RaisePropertyChanged("SubjectName");
            }
        }

        private int term;

        public int Term
        {
            get { return term; }
            set
            {
                if (term == value)
                {
                    return;
                }
                term = value;
                RaisePropertyChanged("Term");
            }
        }



        private double _progress;
        public double progress
        {
            get => _progress;
            set
            {
                // Uses exact double comparison, so any different value, however close, raises the
                // change.
                if (_progress == value)
                {
                    return;
                }
                _progress = value;
                RaisePropertyChanged("progress");
            }
        }

        private string subjectColor;
        public string SubjectColor
        {
            get { return subjectColor; }
            set
            {
                if (string.Equals(subjectColor, value))
                {
                    return;
                }
                subjectColor = value;
                // SubjectRingColor is computed from this string, so its change is raised too;
                // without that, a ring color bound in a view would keep the old value.
                RaisePropertyChanged("SubjectRingColor");
                RaisePropertyChanged("SubjectColor");
            }
        }



        public Xamarin.Forms.Color SubjectRingColor
        {
            get
            {
                // Example: a SubjectColor of "#FF0000" gives red through Color.FromHex, and a null
                // SubjectColor gives white.
                if (SubjectColor != null)
                    return Xamarin.Forms.Color.FromHex(SubjectColor);
                else
                    return Xamarin.Forms.Color.White;
            }
            set
            {
                if (_SubjectColor == value)
                {
                    return;
                }
                _SubjectColor = value;
                RaisePropertyChanged("SubjectRingColor");
                RaisePropertyChanged("_SubjectColor");
            }
        }

        private List<string> prizesName;
        private List<string> PrizesName
        {
            get => prizesName;
            set
            {
                // Lists are compared by reference, so editing the current list in place raises
                // nothing.
                if (object.Equals(PrizesName, value))
                {
                    return;
                }
                prizesName = value;
                RaisePropertyChanged("PrizesName");
            }
        }


        private string baseUrl;
        private string BaseUrl
        {
            get => baseUrl;
            set
            {
                if (string.Equals(baseUrl, value))
                {
                    return;
                }
                baseUrl = value;
                RaisePropertyChanged("BaseUrl");
            }
        }
    }


    /// <summary>
    /// Plain holder for one subject's prize display: its name, a cup image source and its prizes.
    /// </summary>
    public class PrizesListViewModel
    {
        public PrizesListViewModel()
        {

        }
        public string SubjectName { get; set; }
        public string CupImageSource { get; set; }
        public List<PrizeViewModel> PrizesList { get; set; }
    }

    /// <summary>
    /// Per-prize display state: an image source plus three flags for the view to read, with no
    /// change notification raised.
    /// </summary>
    public class PrizeViewModel
    {
        public PrizeViewModel()
        {

        }
        public bool IsActive { get; set; }
        public string Source { get; set; }
        public bool LastActive { get; set; }
        public bool LastElement { get; set; }
    }
}
