/*
 * Supplies a fixed, bindable list of two genders, each with an id, a name and an image file, and
 * keeps exactly one marked as selected when ChangeGenderOnSelect is given a member of that list.
 */
using Evvotix.Models;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace Evvotix.ViewModels
{
   public class GendersViewModel: Prism.Mvvm.BindableBase
    {
        private ObservableCollection<Gender> genders;
        public GendersViewModel()
        {
            // Ids 1 and 2 with image names; none of them starts as selected.
            Genders = new ObservableCollection<Gender>
            {
                new Gender
                {
                    Id = 1,
                    Name = "Male",
                    ImageSource = "male.png",
                },
                new Gender
                {
                    Id = 2,
                    Name = "Female",
                    ImageSource = "female.png",
                },
            };
        }
        public ObservableCollection<Gender> Genders
        {
            get => genders; set
            {
                // Static object.Equals: assigning the same collection instance raises no change
                // notice.
                if (Equals(Genders, value))
                    return;
                genders = value;
                RaisePropertyChanged();
            }
        }
        public void ChangeGenderOnSelect(Gender item)
        {
            foreach (var x in Genders)
            {
                // Uses == on Gender. If that is reference equality, an item that is not an
                // instance from this list, or null, leaves every entry unselected.
                if (x == item)
                {
                    x.Selected = true;
                }
                else
                {
                    x.Selected = false;
                }
            }
        }
    }
}
