/*
 * Bindable avatar entry holding an id, a user type, an image string and a selection flag. Every
 * setter first compares the new value with the stored one and returns early when they match, so a
 * change notification is raised only for a real change.
 */
using Prism.Mvvm;
using System;

namespace Evvotix.Models
{
    public class Avatar : BindableBase
    {
        private int _id;
        public int Id
        {
            get { return _id; }
            set
            {
                if (_id == value)
                    return;

                _id = value;
                OnPropertyChanged(nameof(Id));
            }
        }

        private string _usertype;
        public string UserType
        {
            get { return _usertype; }
            set
            {
                // Ordinal comparison counts a case-only difference as a change and treats two
                // nulls as equal, so assigning null over null raises nothing.
                if (string.Equals(_usertype, value, StringComparison.Ordinal))
                    return;

                _usertype = value;
                OnPropertyChanged(nameof(UserType));
            }
        }

        private string _img;
        public string img
        {
            get { return _img; }
            set
            {
                if (string.Equals(_img, value, StringComparison.Ordinal))
                    return;

                _img = value;
                OnPropertyChanged(nameof(img));
            }
        }


        private bool selected;

        public bool Selected
        {
            get { return selected; }
            set
            {
                if (selected == value)
                    return;

                selected = value;
                RaisePropertyChanged(nameof(Selected));
            }
        }


    }
}
