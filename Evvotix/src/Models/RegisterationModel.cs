/*
 * Holds the state of a registration form for data binding, built on Prism's BindableBase. Every
 * setter first compares the new value with the stored one, ordinal for strings and == for numbers
 * and flags, and returns early when they are equal; otherwise it stores the value and raises
 * PropertyChanged. Password drives the computed passwordHash, and choosing an entry from
 * StageYears through selectedstudingYear copies its year_id into studingYear. The constructor
 * gives LMS_UpdateUserProfile an instance and puts empty strings into three fields, and
 * GetPropertiesInfo maps this type's properties by reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Prism.Mvvm;
using Evvotix.DTO;
using Evvotix.Helpers;
using Xamarin.Forms.Internals;

namespace Evvotix.Models {
    public class RegisterationModel : BindableBase {
        LMS_UpdateUserProfile _lmsUpdateUserProfile;
        /// <summary>
        /// Replaced only when static Equals reports a different object, which defers to
        /// LMS_UpdateUserProfile's own Equals; the constructor assigns a new instance, so reads
        /// start non-null.
        /// </summary>
        public LMS_UpdateUserProfile LMS_UpdateUserProfile {
            get { return _lmsUpdateUserProfile; }
            set {
                if (Equals(_lmsUpdateUserProfile, value))
                    return;
                _lmsUpdateUserProfile = value;
                OnPropertyChanged(nameof(LMS_UpdateUserProfile));
            }
        }
        /// <summary>
        /// Assigning through the setters, not the fields, raises notifications: the backing fields
        /// start null, so "" fails the ordinal check and googleId, facebookId and mobileNumber each
        /// notify once. userId, fullName, email and both passwords stay null.
        /// </summary>
        public RegisterationModel() {
            LMS_UpdateUserProfile = new LMS_UpdateUserProfile();
            googleId = string.Empty;
            facebookId = string.Empty;
            mobileNumber = string.Empty;
        }
        string _userId;
        public string userId {
            get { return _userId; }
            set {
                // Ordinal comparison is case-sensitive and tells null from empty, so "Ali" to
                // "ali" or null to "" counts as a change and notifies; the same check guards every
                // string property below.
                if (string.Equals(_userId, value, StringComparison.Ordinal))
                    return;
                _userId = value;
                OnPropertyChanged(nameof(userId));
            }
        }
        string _fullName;
        public string fullName {
            get { return _fullName; }
            set {
                if (string.Equals(_fullName, value, StringComparison.Ordinal))
                    return;
                _fullName = value;
                OnPropertyChanged(nameof(fullName));
            }
        }
        string _email;
        public string email {
            get { return _email; }
            set {
                if (string.Equals(_email, value, StringComparison.Ordinal))
                    return;
                _email = value;
                OnPropertyChanged(nameof(email));
            }
        }
        string _googleId;
        public string googleId {
            get { return _googleId; }
            set {
                if (string.Equals(_googleId, value, StringComparison.Ordinal))
                    return;
                _googleId = value;
                OnPropertyChanged(nameof(googleId));
            }
        }
        string _facebookId;
        public string facebookId {
            get { return _facebookId; }
            set {
                if (string.Equals(_facebookId, value, StringComparison.Ordinal))
                    return;
                _facebookId = value;
                OnPropertyChanged(nameof(facebookId));
            }
        }
        string _password;
        public string Password {
            get { return _password; }
            set {
                if (string.Equals(_password, value, StringComparison.Ordinal))
                    return;
                _password = value;
                // passwordHash is computed from Password on each read, so its listeners are told
                // it changed whenever Password changes.
                OnPropertyChanged(nameof(passwordHash));
                OnPropertyChanged(nameof(Password));
            }
        }
        string _ConfirmPassword;
        public string ConfirmPassword {
            get { return _ConfirmPassword; }
            set {
                if (string.Equals(_ConfirmPassword, value, StringComparison.Ordinal))
                    return;
                _ConfirmPassword = value;
                OnPropertyChanged(nameof(ConfirmPassword));
            }
        }
        string _passwordHash;
        public string passwordHash {
            // Each read recomputes from the current Password via PasswordEncryption.Encrypt with
            // its second argument true; the setter only updates _passwordHash and notifies, and
            // reads do not return that stored value.
            get => PasswordEncryption.Encrypt(Password, true);
            set {
                if (string.Equals(_passwordHash, value, StringComparison.Ordinal))
                    return;
                _passwordHash = value;
                OnPropertyChanged(nameof(passwordHash));
            }
        }
        int _studingYear;
        public int studingYear {
            get { return _studingYear; }
            set {
                if (_studingYear == value)
                    return;
                _studingYear = value;
                OnPropertyChanged(nameof(studingYear));
            }
        }
        int _userRole;
        public int userRole {
            get { return _userRole; }
            set {
                if (_userRole == value)
                    return;
                _userRole = value;
                // Prism's RaisePropertyChanged fills in the name through CallerMemberName, so this
                // notifies "userRole" just as nameof would.
                RaisePropertyChanged();
            }
        }
        string _mobileNumber;
        public string mobileNumber {
            get { return _mobileNumber; }
            set {
                if (string.Equals(_mobileNumber, value, StringComparison.Ordinal))
                    return;
                _mobileNumber = value;
                OnPropertyChanged(nameof(mobileNumber));
            }
        }
        int _country;
        public int country {
            get { return _country; }
            set {
                if (_country == value)
                    return;
                _country = value;
                OnPropertyChanged(nameof(country));
            }
        }
        int _governorate;
        public int governorate {
            get { return _governorate; }
            set {
                if (_governorate == value)
                    return;
                _governorate = value;
                OnPropertyChanged(nameof(governorate));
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
        public int gender {
            get { return _gender; }
            set {
                if (_gender == value)
                    return;
                _gender = value;
                OnPropertyChanged(nameof(gender));
            }
        }
        bool _sendEmail;
        public bool sendEmail {
            get { return _sendEmail; }
            set {
                if (_sendEmail == value)
                    return;
                _sendEmail = value;
                OnPropertyChanged(nameof(sendEmail));
            }
        }

        // Accept the policy of the application
        bool _acceptPolicy;
        public bool AcceptPolicy {
            get { return _acceptPolicy; }
            set {
                if (_acceptPolicy == value) return;
                _acceptPolicy = value;
                OnPropertyChanged(nameof(AcceptPolicy));
            }
        }

        /// <summary>
        /// Starts as a new SupportedYear rather than null, so bindings that read its members have
        /// an object from the start.
        /// </summary>
        SupportedYear _selectedstudingYear = new SupportedYear();
        public SupportedYear selectedstudingYear {
            get { return _selectedstudingYear; }
            set {
                if (Equals(_selectedstudingYear, value))
                    return;
                _selectedstudingYear = value;
                OnPropertyChanged(nameof(selectedstudingYear));
                // A null selection is stored and notified but leaves studingYear at its last
                // value. Example: selecting the entry with year_id 4 raises selectedstudingYear,
                // then the studingYear setter stores 4 and raises its own change.
                if (value != null) {
                    studingYear = value.year_id;
                }
            }
        }

        /// <summary>
        /// Six grades, year_id 1 through 6, each paired with a display name; the year_id of the
        /// chosen entry is what ends up in studingYear.
        /// </summary>
        List<SupportedYear> _stageYears = new List<SupportedYear>() {
            new SupportedYear(){year_id = 1,display_name = "الصف الأول الابتدائى"},
            new SupportedYear(){year_id = 2,display_name = "الصف الثانى الابتدائى"},
            new SupportedYear(){year_id = 3,display_name = "الصف الثالث الابتدائى"},
            new SupportedYear(){year_id = 4,display_name = "الصف الرابع الابتدائى"},
            new SupportedYear(){year_id = 5,display_name = "الصف الخامس الابتدائى"},
            new SupportedYear(){year_id = 6,display_name = "الصف السادس الابتدائى"},
        };
        public List<SupportedYear> StageYears {
            get { return _stageYears; }
            set {
                // List<T> does not override Equals, so this is a reference check: a new list with
                // the same six entries still replaces the old one and notifies.
                if (Equals(StageYears, value))
                    return;
                _stageYears = value;
                OnPropertyChanged(nameof(StageYears));
            }
        }

        /// <summary>
        /// The parameter shadows the ConfirmPassword property, so the argument is what gets
        /// compared with Password; string == is ordinal, and two nulls count as a match.
        /// </summary>
        bool ISConfirmedPassword(string ConfirmPassword) {
            if (ConfirmPassword == Password)
                return true;
            return false;
        }
        public void GetPropertiesInfo() {

            var regiterationModelProperties = typeof(RegisterationModel).GetProperties();
            // Projects each public property into an LMS_UpdateUserProfile with its name and its
            // type's full name from Type.ToString, e.g. email gives field "email" and type
            // "System.String", and country gives "System.Int32"; ToList forces the projection to
            // run.
            regiterationModelProperties.Select(property => new LMS_UpdateUserProfile {
                field = property.Name,
                type = property.PropertyType.ToString(),
            }).ToList();
        }
    }
}
