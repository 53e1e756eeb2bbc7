/*
 * Supplies a fixed list of six school years with ids 1 to 6 for selection, along with the chosen
 * year and chosen list position. The position starts at -1, and SelectedStudingYear starts as an
 * empty SupportedYear rather than null. Each setter raises its change notification only when the
 * value actually changes.
 */
using Prism.Mvvm;
using Evvotix.Models;
using System.Collections.Generic;

namespace Evvotix.ViewModels.Data
{
    public class SupportedYearViewModel : BindableBase
    {
        /// <summary>
        /// Starts as a new empty SupportedYear, so readers of SelectedStudingYear get an object
        /// rather than null before any choice is made.
        /// </summary>
        SupportedYear _selectedstudingYear = new SupportedYear();
        int yearsPosition;
        List<SupportedYear> _stageYears;
        public SupportedYearViewModel()
        {
            this.StageYears = new List<SupportedYear>() 
            {
                new SupportedYear { year_id = 1, display_name = "الصف الأول الابتدائى" },
                new SupportedYear { year_id = 2, display_name = "الصف الثانى الابتدائى" },
                new SupportedYear { year_id = 3, display_name = "الصف الثالث الابتدائى" },
                new SupportedYear { year_id = 4, display_name = "الصف الرابع الابتدائى" },
                new SupportedYear { year_id = 5, display_name = "الصف الخامس الابتدائى" },
                new SupportedYear { year_id = 6, display_name = "الصف السادس الابتدائى" },
               
            };
            // -1 lies outside the list's indexes 0 to 5, marking that no year has been chosen yet.
            this.YearsPostion = -1;
        }

        public SupportedYear SelectedStudingYear
        {
            get => _selectedstudingYear;
            set
            {
                if (Equals(_selectedstudingYear, value))
                {
                    return;
                }
                _selectedstudingYear = value;
                RaisePropertyChanged("SelectedStudingYear");
            }
        }
        public int YearsPostion
        {
            get => yearsPosition;
            set
            {
                if (yearsPosition == value)
                {
                    return;
                }
                yearsPosition = value;
                RaisePropertyChanged("YearsPostion");
            }
        }

        public List<SupportedYear> StageYears
        {
            get => _stageYears;
            set
            {

                if (Equals(StageYears, value))
                {
                    return;
                }
                _stageYears = value;
                RaisePropertyChanged("StageYears");
            }
        }
    }
}
