/*
 * Extends the account settings with a school year chosen from a fixed list of six primary grades.
 * Both constructors fill StageYears. The User constructor then copies the user's year and selects
 * the matching entry. Selecting an entry writes its year_id back into StudingYear.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Evvotix.Models;

namespace Evvotix.ViewModels.Pages
{
    public class BaseStudent : BaseAccountSetting
    {
        #region Properties

        #region Fields

        int _studingYear;
        /// <summary>
        /// Starts as an empty placeholder, so SelectedStudingYear is non-null until it is assigned.
        /// </summary>
        Models.SupportedYear _selectedstudingYear = new Models.SupportedYear();

        #endregion

        #region Ctor

        /// <summary>
        /// Only the grade list is filled here, so StudingYear stays 0.
        /// </summary>
        public BaseStudent() : base()
        {
            StageYears = GetSupportedYears();
        }

        /// <summary>
        /// The base constructor runs first and copies the shared account fields. The grade list is
        /// filled before the lookup that searches it.
        /// </summary>
        public BaseStudent(User currentUser, List<Governorate> governorates, List<AvatarViewModel> avatarList = null) : base(currentUser, governorates, avatarList)
        {
            StageYears = GetSupportedYears();


            #region paramss
            StudingYear = currentUser.StudingYear;
            // An unknown year gives null, and the setter then leaves StudingYear at the user's
            // value.
            SelectedStudingYear = StageYears.Where(s => s.year_id == currentUser.StudingYear).FirstOrDefault();
            #endregion
        }

        #endregion

        #region Properties
        [Required(ErrorMessage = "من فضلك قم باختيار سنة دراسية")]
        public int StudingYear
        {
            get => _studingYear;
            set
            {
                if (_studingYear == value)
                    return;
                SetProperty(ref _studingYear, value);
            }
        }

        public Models.SupportedYear SelectedStudingYear
        {
            get { return _selectedstudingYear; }
            set
            {
                // This is a reference comparison. The placeholder never equals a list entry, so
                // the first real selection always goes through.
                if (System.Object.Equals(_selectedstudingYear, value)) return;
                _selectedstudingYear = value;
                OnPropertyChanged(nameof(SelectedStudingYear));
                if (value != null)
                {
                    StudingYear = value.year_id;
                }
            }
        }

        /// <summary>
        /// StageYears is a plain List, so replacing the whole list raises a notification, but
        /// changes to its items do not.
        /// </summary>
        public List<Models.SupportedYear> StageYears
        {
            get { return supportedyears; }
            set
            {
                if (System.Object.Equals(StageYears, value)) return;
                supportedyears = value;
                OnPropertyChanged(nameof(StageYears));
            }
        }

        List<Models.SupportedYear> supportedyears;
        #endregion

        #region Methods

        /// <summary>
        /// Returns a new list on each call, with year_id 1 to 6 and an Arabic display name for each
        /// entry. These ids are the values the picker can put into StudingYear.
        /// </summary>
        List<Models.SupportedYear> GetSupportedYears()
        {
            return new List<Models.SupportedYear>()
            {
                new Models.SupportedYear
                {
                    year_id = 1,
                    display_name = "الصف الأول الابتدائى"
                },
                new Models.SupportedYear
                {
                    year_id = 2,
                    display_name = "الصف الثانى الابتدائى"
                },
                new Models.SupportedYear
                {
                    year_id = 3,
                    display_name = "الصف الثالث الابتدائى"
                },
                new Models.SupportedYear
                {
                    year_id = 4,
                    display_name = "الصف الرابع الابتدائى"
                },
                new Models.SupportedYear
                {
                    year_id = 5,
                    display_name = "الصف الخامس الابتدائى"
                },
                new Models.SupportedYear
                {
                    year_id = 6,
                    display_name = "الصف السادس الابتدائى"
                }
            };
        }
        #endregion

        #endregion

    }
}
