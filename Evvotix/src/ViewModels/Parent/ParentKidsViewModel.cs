/*
 * Holds the parent's list of students as an ObservableCollection of StudentDTOO, so a bound list
 * sees items added or removed; the constructor starts it empty rather than null.
 */
using Prism.Mvvm;
using Evvotix.DTO;
using Evvotix.Models;
using System.Collections.ObjectModel;

namespace Evvotix.ViewModels.Parent
{
    public class ParentKidsViewModel : BindableBase
    {
        private ObservableCollection<StudentDTOO> listStudent;

        public ParentKidsViewModel()
        {
            ListStudent = new ObservableCollection<StudentDTOO>();
        }

        public ObservableCollection<StudentDTOO> ListStudent
        {
            get
            {
                return listStudent;
            }
            // Replacing the whole collection raises ListStudent; changes to its items are reported
            // by the collection itself.
            set
            {
                if (Equals(ListStudent, value))
                {
                    return;
                }

                listStudent = value;
                RaisePropertyChanged(nameof(ListStudent));
            }
        }
    }
    
}
