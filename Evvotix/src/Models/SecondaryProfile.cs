/*
 * Bindable record of a user's secondary profile: user id, mobile number, country, governorate,
 * year of birth, gender and avatar id, built on Prism's BindableBase. Each setter returns early on
 * an unchanged value, using ordinal string comparison or int equality, and otherwise stores the
 * value and raises PropertyChanged with its own name. No setter touches any other field.
 */
using System;
using Prism.Mvvm;

namespace Evvotix.Models {
    public class SecondaryProfile:BindableBase {
        public SecondaryProfile() {
        }
        string _userId;
        public string UserId {
            get { return _userId; }
            set {
                // Case-sensitive, and null differs from empty, so setting "" over the initial null
                // notifies.
                if (String.Equals(_userId, value, StringComparison.Ordinal))
                    return;
                _userId = value;
                OnPropertyChanged(nameof(UserId));
            }
        }
        string _mobileNumber;
        public string MobileNumber {
            get { return _mobileNumber; }
            set {
                if (String.Equals(_mobileNumber, value, StringComparison.Ordinal))
                    return;
                _mobileNumber = value;
                OnPropertyChanged(nameof(MobileNumber));
            }
        }
        int _country;
        public int Country {
            get { return _country; }
            set {
                // Country, Governorate and Gender hold int codes; all int fields start at 0, so
                // first setting 0 raises no change.
                if (_country == value)
                    return;
                _country = value;
                OnPropertyChanged(nameof(Country));
            }
        }
        int _governorate;
        public int Governorate {
            get { return _governorate; }
            set {
                if (_governorate == value)
                    return;
                _governorate = value;
                OnPropertyChanged(nameof(Governorate));
            }
        }
        int _yob;
        public int YOB {
            get { return _yob; }
            set {
                if (_yob == value)
                    return;
                _yob = value;
                OnPropertyChanged(nameof(YOB));
            }
        }
        int _gender;
        public int Gender {
            get { return _gender; }
            set {
                if (_gender == value)
                    return;
                _gender = value;
                OnPropertyChanged(nameof(Gender));
            }
        }
        int _avatarId;
        public int AvatarId {
            get { return _avatarId; }
            set {
                if (_avatarId == value)
                    return;
                _avatarId = value;
                OnPropertyChanged(nameof(AvatarId));
            }
        }
    }
}
