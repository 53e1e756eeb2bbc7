/*
 * Adds a checked flag to SubjectIndex, raised under its caller member name and only when the value
 * actually changes.
 */
using Evvotix.ViewModels;

namespace Evvotix.Models
{
    public class SubjectIndexTerm : SubjectIndex
    {
        bool isChecked;

        public bool IsChecked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value)
                    return;

                isChecked = value;
                RaisePropertyChanged();
            }
        }
    }
}
