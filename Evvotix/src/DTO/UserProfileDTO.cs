/*
 * Holds a user's profile as a bindable object: names, contact details and social sign-in ids,
 * grade, role, location codes, birth year, gender, email confirmation and avatar. Every public
 * setter compares with the stored value and returns early when they are equal. Otherwise it stores
 * the value and raises a change for that property, so bindings refresh once per real change. The
 * avatar image goes through a private property that stores and notifies on behalf of the public
 * one.
 */
using System;
using Prism.Mvvm;

namespace Evvotix.DTO
{
    public class UserProfileDTO : BindableBase
    {


        private string _fullName;

        public string fullName
        {
            get => _fullName;
            set
            {
                // Ordinal comparison makes the check case-sensitive, so changing "abc" to "ABC"
                // counts as a change.
                if (string.Equals(_fullName, value, StringComparison.Ordinal))
                {
                    return;
                }

                _fullName = value;
                OnPropertyChanged(nameof(fullName));
            }
        }

        private string _userId;

        /// <summary>
        /// Compared ordinally like the other strings; two nulls are equal, so assigning null to a
        /// fresh profile raises nothing.
        /// </summary>
        public string userId
        {
            get => _userId;
            set
            {
                if (string.Equals(_userId, value, StringComparison.Ordinal))
                {
                    return;
                }

                _userId = value;
                OnPropertyChanged(nameof(userId));
            }
        }


        private string _email;

        /// <summary>
        /// emailConfirmed is tracked separately and does not change when email does.
        /// </summary>
        public string email
        {
            get => _email;
            set
            {
                if (string.Equals(_email, value, StringComparison.Ordinal))
                {
                    return;
                }

                _email = value;
                OnPropertyChanged(nameof(email));
            }
        }

        private string _googleId;

        /// <summary>
        /// The social sign-in ids are independent strings; setting one leaves the other untouched.
        /// </summary>
        public string googleId
        {
            get => _googleId;
            set
            {
                if (string.Equals(_googleId, value, StringComparison.Ordinal))
                {
                    return;
                }

                _googleId = value;
                OnPropertyChanged(nameof(googleId));
            }
        }

        private string _facebookId;

        public string facebookId
        {
            get => _facebookId;
            set
            {
                if (string.Equals(_facebookId, value, StringComparison.Ordinal))
                {
                    return;
                }

                _facebookId = value;
                OnPropertyChanged(nameof(facebookId));
            }
        }

        private int _studingYear; 

        /// <summary>
        /// Int fields start at 0, so assigning 0 to a new profile is treated as no change and
        /// raises no event.
        /// </summary>
        public int studingYear
        {
            get => _studingYear;
            set
            {
                if (_studingYear == value)
                {
                    return;
                }

                _studingYear = value;
                OnPropertyChanged(nameof(studingYear));
            }
        }

        private string _gradeName;

        public string gradeName
        {
            get => _gradeName;
            set
            {
                if (string.Equals(_gradeName, value, StringComparison.Ordinal))
                {
                    return;
                }

                _gradeName = value;
                OnPropertyChanged(nameof(gradeName));
            }
        }

        private int _userRole;

        /// <summary>
        /// Role is a plain int code; this setter applies no range check, so any number is stored.
        /// </summary>
        public int userRole
        {
            get => _userRole;
            set
            {
                if (_userRole == value)
                {
                    return;
                }

                _userRole = value;
                OnPropertyChanged(nameof(userRole));
            }
        }

        /// <summary>
        /// Kept as a string, so leading zeros and a plus sign survive.
        /// </summary>
        private string _mobileNumber;

        public string mobileNumber
        {
            get => _mobileNumber;
            set
            {
                if (string.Equals(_mobileNumber, value, StringComparison.Ordinal))
                {
                    return;
                }

                _mobileNumber = value;
                OnPropertyChanged(nameof(mobileNumber));
            }
        }

        private int _country;

        /// <summary>
        /// Country and governorate are stored as independent ints; changing the country leaves the
        /// governorate as it was.
        /// </summary>
        public int country
        {
            get => _country;
            set
            {
                if (_country == value)
                {
                    return;
                }

                _country = value;
                OnPropertyChanged(nameof(country));
            }
        }

        private int _governorate;

        public int governorate
        {
            get => _governorate;
            set
            {
                if (_governorate == value)
                {
                    return;
                }

                _governorate = value;
                OnPropertyChanged(nameof(governorate));
            }
        }

        private int _YOB;

        /// <summary>
        /// Stored as given, for example 2010; no age is derived here.
        /// </summary>
        public int YOB
        {
            get => _YOB;
            set
            {
                if (_YOB == value)
                {
                    return;
                }

                _YOB = value;
                OnPropertyChanged(nameof(YOB));
            }
        }

        private int _gender;

        /// <summary>
        /// An int code with no mapping in this class.
        /// </summary>
        public int gender
        {
            get => _gender;
            set
            {
                if (_gender == value)
                {
                    return;
                }

                _gender = value;
                OnPropertyChanged(nameof(gender));
            }
        }

        private bool _emailConfirmed;

        /// <summary>
        /// Starts false, so on a new profile only an assignment of true raises a change.
        /// </summary>
        public bool emailConfirmed
        {
            get => _emailConfirmed;
            set
            {
                if (_emailConfirmed == value)
                {
                    return;
                }

                _emailConfirmed = value;
                OnPropertyChanged(nameof(emailConfirmed));
            }
        }

        private int _avatarId;

        /// <summary>
        /// avatarId and avatarImage are separate; setting the id does not update the image.
        /// </summary>
        public int avatarId
        {
            get => _avatarId;
            set
            {
                if (_avatarId == value)
                {
                    return;
                }

                _avatarId = value;
                OnPropertyChanged(nameof(avatarId));
            }
        }

        /// <summary>
        /// Backing store for the avatar image, written only by the _avatarImage setter.
        /// </summary>
        private string _avatarImageValue;

        /// <summary>
        /// Private property that does the actual write: it skips equal values, then stores the new
        /// one and raises a change for avatarImage so bindings on the public name refresh.
        /// </summary>
        private string _avatarImage { get=> _avatarImageValue; 
            set
            {
                if (string.Equals(_avatarImageValue, value, StringComparison.Ordinal))
                {
                    return;
                }

                _avatarImageValue = value;
                OnPropertyChanged(nameof(avatarImage));
                OnPropertyChanged(nameof(_avatarImage));

            }
        }
        /// <summary>
        /// Public face of the avatar image; reading returns the stored value through the private
        /// property.
        /// </summary>
        public string avatarImage
        {
            get =>  _avatarImage;
            set
            {
                if (string.Equals(avatarImage, value, StringComparison.Ordinal))
                {
                    return;
                }
                // Assigning through _avatarImage rather than the field makes the private setter
                // store the value and raise the change for avatarImage.
                _avatarImage = value;
                RaisePropertyChanged(nameof(avatarImage));
            }
        }
    }
}
