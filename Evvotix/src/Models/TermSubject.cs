/*
 * Adds a checked flag directly to Subject, without SubjectIndex's unit list and score texts.
 */
namespace Evvotix.Models
{
    public class TermSubject : Subject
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
