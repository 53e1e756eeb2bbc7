/*
 * Models a student profile on top of NormalUser that adds a school-year choice. A fixed list of
 * six years feeds a picker. Choosing an entry copies its year_id into StudingYear, the value that
 * carries the Required rule. The constructor that takes a User preselects the entry whose id
 * matches that user's year.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Evvotix.ViewModels;
using Evvotix.Models;

namespace Evvotix.ViewModels.Pages
{
    public class FullStudent : NormalUser
    {
        public FullStudent()
        {         
            // Only the picker list is filled here; SelectedStudingYear keeps the empty
            // SupportedYear from its initializer, and StudingYear stays 0.
            StageYears = GetSupportedYears();
        }

        public FullStudent(User currentUser, List<Governorate> governorates, List<AvatarViewModel> avatarList = null) : base(currentUser, governorates,avatarList)
        {
            StageYears = GetSupportedYears();
            StudingYear = currentUser.StudingYear;
            // FirstOrDefault yields null when the stored year is not 1–6; for example, 0 gives no
            // selection, while StudingYear keeps the value copied on the line above.
            SelectedStudingYear= StageYears.Where(s => s.year_id == currentUser.StudingYear).FirstOrDefault();
            
        }

        private int _studingYear;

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



        #region PickerControls
        private SupportedYear _selectedstudingYear = new SupportedYear();
        public SupportedYear SelectedStudingYear
        {
            get { return _selectedstudingYear; }
            set
            {
                if (Equals(_selectedstudingYear, value))
                    return;
                _selectedstudingYear = value;
                OnPropertyChanged();

                // A null selection leaves StudingYear unchanged; selecting the entry with year_id
                // 3 sets it to 3.
                if (value != null)
                    StudingYear = value.year_id;
            }
        }



        private List<SupportedYear> _stageYears;
        public List<SupportedYear> StageYears
        {
            get { return _stageYears; }
            set
            {
                // List equality is by reference, so each new list, even one with the same entries,
                // replaces the old one and notifies.
                if (Equals(this.StageYears, value))
                    return;

                _stageYears = value;
                OnPropertyChanged();

            }
        }
        #endregion

        /// <summary>
        /// Returns a new list on each call, with ids 1 through 6 in order and the text the picker
        /// displays.
        /// </summary>
        private List<SupportedYear> GetSupportedYears() {

            return new List<SupportedYear>()
            {
                new SupportedYear(){year_id =1,display_name ="الصف الأول الابتدائى"},
                new SupportedYear(){year_id =2,display_name ="الصف الثانى الابتدائى"},
                new SupportedYear(){year_id =3,display_name ="الصف الثالث الابتدائى"},
                new SupportedYear(){year_id =4,display_name ="الصف الرابع الابتدائى"},
                new SupportedYear(){year_id =5,display_name ="الصف الخامس الابتدائى"},
                new SupportedYear(){year_id =6,display_name ="الصف السادس الابتدائى"},
            };
        }
    }
}
