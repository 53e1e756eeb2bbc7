/*
 * Bindable gender option. Each setter stores a new value and raises a change notification only
 * when it differs from the current one, so re-assigning the same Id, Name, ImageSource or Selected
 * is silent.
 */
namespace Evvotix.Models
{
   public class Gender:Prism.Mvvm.BindableBase
    {
        private int id;
        public int Id { get { return id; } set { if (id != value) { id = value;  OnPropertyChanged(); } } }

        private string name;
        public string Name { get { return name; } set { if (name != value) { name = value;  OnPropertyChanged(); } } }

        private string imageSource;
        public string ImageSource { get { return imageSource; } set { if (imageSource != value) { imageSource = value;  OnPropertyChanged(); } } }

        private bool selected;
        public bool Selected { get { return selected; } set { if (selected != value) { selected = value; RaisePropertyChanged(); } } }
    }
}
