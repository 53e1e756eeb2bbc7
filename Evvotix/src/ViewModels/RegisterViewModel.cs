/*
 * Holds the fields of a registration form and raises a change notification through the
 * ValidatableBase helpers whenever a field actually changes. Validation rules sit as data
 * annotations on the properties, and some rules find their partner property by a string name.
 * Setting EmailOrPhone routes the input into either Email or MobileNumber. Setting Password also
 * notifies PasswordHash, which is computed from Password on each read. Choosing
 * SelectedStudingYear copies its year_id into StudingYear, which carries the study-year rule.
 */
using Evvotix.Validator;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Evvotix.Validator.CustomDataAnnotation;
using Evvotix.Models;
using Evvotix.Helpers;
using FluentValidation;

namespace Evvotix.ViewModels
{
    public class RegisterViewModel : ValidatableBase
    {
        #region props

        private bool isSocialAccount = false;
        /// <summary>
        /// The RequiredIf attributes on EmailOrPhone and ConfirmPassword refer to this property by
        /// the string "IsSocialAccount", so renaming it means updating those attributes too.
        /// </summary>
        public bool IsSocialAccount
        {
            get => isSocialAccount;
            set
            {
                // Returning early on an equal value means SetProperty is never reached, so no
                // notification fires for a repeated assignment; the other setters follow the same
                // pattern.
                if (isSocialAccount == value) return;
                SetProperty(ref isSocialAccount, value);
            }
        }

        string _userId = null;
        public string UserId
        {
            get => _userId;
            set
            {
                if (string.Equals(_userId, value, StringComparison.Ordinal)) return;
                SetProperty(ref _userId, value);
            }
        }
        string _fullName = null;
        [Required(ErrorMessage = "من فضلك قم بإدخال الاسم")]
        public string FullName
        {
            get => _fullName;
            set
            {
                if (string.Equals(_fullName, value, StringComparison.Ordinal)) return;
                SetProperty(ref _fullName, value);
            }
        }
        string emailOrPhone = null;
        /// <summary>
        /// Both attributes apply to the raw combined input, before it is split into Email or
        /// MobileNumber.
        /// </summary>
        [EmailOrPhone(ErrorMessage = "من فضلك قم بإدخال البريد الإلكتروني أو رقم موبايل")]
        [RequiredIf("IsSocialAccount", true, ErrorMessage = "من فضلك قم بإدخال البريد الإلكتروني أو رقم موبايل")]
        public string EmailOrPhone
        {
            get => emailOrPhone;
            set
            {
                if (string.Equals(emailOrPhone, value, StringComparison.Ordinal)) return;
                SetProperty(ref emailOrPhone, value);
                // A null or empty input leaves Email and MobileNumber holding whatever they held
                // before.
                if (string.IsNullOrEmpty(emailOrPhone))
                    return;
                else if (emailOrPhone.All(char.IsDigit))
                {
                    // The opposite field is cleared to an empty string so that only one contact
                    // channel holds a value at a time.
                    MobileNumber = EmailOrPhone;
                    Email = string.Empty;
                }
                else
                {
                    Email = EmailOrPhone;
                    MobileNumber = string.Empty;
                }

            }
        }
        string _email = null;
        public string Email
        {
            get => _email;
            set
            {
                if (string.Equals(_email, value, StringComparison.Ordinal)) return;
                SetProperty(ref _email, value);
            }
        }


        /// <summary>
        /// Starts as an empty string, whereas Email starts as null, so code reading these two
        /// fields before any input sees different empty values.
        /// </summary>
        string _mobileNumber = string.Empty;
        public string MobileNumber
        {
            get => _mobileNumber;
            set
            {
                if (string.Equals(_mobileNumber, value, StringComparison.Ordinal)) return;
                SetProperty(ref _mobileNumber, value);
            }
        }

        string _googleId = string.Empty;
        public string GoogleId
        {
            get => _googleId;
            set
            {
                if (string.Equals(_googleId, value, StringComparison.Ordinal)) return;
                SetProperty(ref _googleId, value);
            }
        }
        string _facebookId = string.Empty;
        public string FacebookId
        {
            get => _facebookId;
            set
            {
                if (string.Equals(_facebookId, value, StringComparison.Ordinal)) return;
                SetProperty(ref _facebookId, value);
            }
        }

        string _password = null;
        /// <summary>
        /// StringLength treats a null value as valid, so a missing password passes this rule. A
        /// present one must be 7 to 255 characters long.
        /// </summary>
        [PasswordValidator(ErrorMessage = "من فضلك استخدم كلمة مرور مكونة من 7 حروف أو أرقام على الأقل")]
        [StringLength(255, MinimumLength = 7, ErrorMessage = "من فضلك استخدم كلمة مرور مكونة من 7 حروف أو أرقام على الأقل")]
        public string Password
        {
            get => _password;
            set
            {
                if (string.Equals(_password, value, StringComparison.Ordinal)) return;
                SetProperty(ref _password, value);
                // PasswordHash has no field that Password writes to; its getter recomputes from
                // Password. Bindings therefore need this extra notification to refresh when
                // Password changes.
                base.OnPropertyChanged(nameof(this.PasswordHash));


            }
        }

        string _ConfirmPassword = null;
        /// <summary>
        /// Compare checks this value against the property named "Password" by string, so that name
        /// must stay in step with the Password property.
        /// </summary>
        [RequiredIf("IsSocialAccount", true, ErrorMessage = "من فضلك قم بإدخال  تأكيد كلمة المرور")]
        [System.ComponentModel.DataAnnotations.Compare("Password", ErrorMessage = "كلمة المرور وتأكيد كلمة المرور غير متطابقين ")]
        public string ConfirmPassword
        {
            get => _ConfirmPassword;
            set
            {
                if (string.Equals(_ConfirmPassword, value, StringComparison.Ordinal)) return;
                SetProperty(ref _ConfirmPassword, value);
            }
        }


        string _passwordHash = null;
        public string PasswordHash
        {
            // Every read calls PasswordEncryption.Encrypt on the current Password, and returns ""
            // while Password is null.
            get => Password != null ? PasswordEncryption.Encrypt(Password, true) : "";
            set
            {
                if (string.Equals(_passwordHash, value, StringComparison.Ordinal)) return;
                _passwordHash = value;
                base.OnPropertyChanged(nameof(this.PasswordHash));
            }
        }


        SupportedYear _selectedstudingYear = new SupportedYear();
        /// <summary>
        /// Assigning null stores null but leaves StudingYear at its previous value. The initial
        /// empty SupportedYear is not copied, so StudingYear starts at its own default of 0.
        /// </summary>
        public SupportedYear SelectedStudingYear
        {
            get => _selectedstudingYear;
            set
            {
                if (object.Equals(_selectedstudingYear, value)) return;
                _selectedstudingYear = value;
                base.OnPropertyChanged(nameof(this.SelectedStudingYear));
                if (value != null)
                    this.StudingYear = value.year_id;
            }
        }

        int _studingYear = 0;
        /// <summary>
        /// Validated by the custom StudyinYearForRoleId attribute, so any rule tying the year to a
        /// role lives in that attribute.
        /// </summary>
        [StudyinYearForRoleId]
        public int StudingYear
        {
            get => _studingYear;
            set
            {
                if (_studingYear.Equals(value)) return;
                SetProperty(ref _studingYear, value);
            }
        }

        string _gradeName = null;
        public string GradeName
        {
            get => _gradeName;
            set
            {
                if (string.Equals(_gradeName, value, StringComparison.Ordinal)) return;
                SetProperty(ref _gradeName, value);
            }
        }
        /// <summary>
        /// Six fixed entries, year_id 1 through 6, each paired with an Arabic display name, serve
        /// as the default choices for SelectedStudingYear.
        /// </summary>
        List<SupportedYear> _stageYears = new List<SupportedYear>
        {
            new SupportedYear() { year_id = 1, display_name = "الصف الأول الابتدائى" },
            new SupportedYear() { year_id = 2, display_name ="الصف الثانى الابتدائى" },
            new SupportedYear() { year_id = 3, display_name ="الصف الثالث الابتدائى" },
            new SupportedYear() { year_id = 4, display_name ="الصف الرابع الابتدائى" },
            new SupportedYear() { year_id = 5, display_name ="الصف الخامس الابتدائى" },
            new SupportedYear() { year_id = 6, display_name ="الصف السادس الابتدائى" }

        };
        public List<SupportedYear> StageYears
        {
            get => _stageYears;
            set
            {
                // List does not override Equals, so only assigning the very same list instance is
                // skipped. A new list with identical items still replaces the old one and raises a
                // notification.
                if (object.Equals(StageYears, value)) return;
                _stageYears = value;
                base.OnPropertyChanged(nameof(this.StageYears));
            }
        }

        int _userRole = 0;
        public int UserRole
        {
            get => _userRole;
            set
            {
                if (_userRole.Equals(value)) return;
                SetProperty(ref _userRole, value);

            }
        }

        bool _acceptPolicy;
        /// <summary>
        /// RegularExpression turns the bool into its string form and requires a full match. True
        /// gives "True" and passes, while false gives "False" and produces the error.
        /// </summary>
        [RegularExpression("True", ErrorMessage = "يجب الموافقة أولاً على شروط الاستخدام")]
        public bool AcceptPolicy { get => _acceptPolicy; set { if (_acceptPolicy.Equals(value)) return; SetProperty(ref _acceptPolicy, value); } }

        /// <summary>
        /// Country, Governorate, YOB and Gender all start at 0 and carry no validation attributes
        /// here.
        /// </summary>
        int _country = 0;
        public int Country
        {
            get => _country;
            set
            {
                if (_country.Equals(value)) return;
                SetProperty(ref _country, value);

            }
        }

        int _governorate = 0;
        public int Governorate
        {
            get => _governorate;
            set
            {
                if (_governorate.Equals(value)) return;
                SetProperty(ref _governorate, value);

            }
        }


        int _yob = 0;
        public int YOB
        {
            get => _yob;
            set
            {
                if (_yob.Equals(value)) return;
                SetProperty(ref _yob, value);

            }
        }

        int _gender = 0;
        public int Gender
        {
            get => _gender;
            set
            {
                if (_gender.Equals(value)) return;
                SetProperty(ref _gender, value);

            }
        }
        bool _emailConfirmed = false;
        public bool EmailConfirmed
        {
            get => _emailConfirmed;
            set
            {
                if (_emailConfirmed.Equals(value)) return;
                SetProperty(ref _emailConfirmed, value);

            }
        }

        bool _sendEmail;
        public bool SendEmail
        {
            get => _sendEmail;
            set
            {
                if (_sendEmail.Equals(value)) return;
                SetProperty(ref _sendEmail, value);

            }
        }

        /// <summary>
        /// AvatarId and AvatarImage are separate fields, and neither setter updates the other.
        /// </summary>
        int _avatarId;
        public int AvatarId
        {
            get => _avatarId;
            set
            {
                if (_avatarId.Equals(value)) return;
                SetProperty(ref _avatarId, value);
            }
        }
        string _avatarImage;
        public string AvatarImage
        {
            get => _avatarImage;
            set
            {
                if (string.Equals(_avatarImage, value, StringComparison.Ordinal)) return;
                SetProperty(ref _avatarImage, value);
            }
        }

        #endregion
    }
}
