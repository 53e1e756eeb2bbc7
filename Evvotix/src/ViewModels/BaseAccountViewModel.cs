/*
 * Keeps a user's account data as bindable properties, with validation attributes on the name,
 * email and study year, for screens that create or edit an account. The password properties form a
 * chain: a stored hash enters through OldPasswordHash, OldPassword decrypts it, Password falls
 * back to that when nothing new is typed, and PasswordHash encrypts whatever Password yields.
 * Setters higher in the chain raise change notifications for the properties derived from them, so
 * bound views refresh. The study-year list is built in the default constructor, which every
 * constructor runs first, before any year is looked up in it.
 */
using Newtonsoft.Json;
using Plugin.FacebookClient;
using Plugin.GoogleClient;
using Prism.Commands;
using Prism.Mvvm;
using Evvotix.Helpers;
using Evvotix.Validator;
using Evvotix.Validator.CustomDataAnnotation;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Xamarin.Forms;

namespace Evvotix.ViewModels
{
    /// <summary>
    /// This view model will do the common tasks implementation between login and registeration
    /// </summary>
    public class BaseAccountViewModel : ValidatableBase
    {
        private bool _isSocialAccount;
        private string _userId;
        private string _fullName;
        private string _email;
        private bool _isEmailNotMobile;
        /// <summary>
        /// Social ids start as empty strings rather than null, so an account made with the default
        /// constructor binds and compares as having no linked Google or Facebook id.
        /// </summary>
        private string _googleId = string.Empty;
        private string _facebookId = string.Empty;
        private string _password;
        private string _passwordHash;
        private string _OldPassword;
        private string _OldPasswordHash;
        private int _studingYear;
        private int _userRole;
        public BaseAccountViewModel()
        {
            // Runs before the field-filling constructor body, which needs StageYears populated to
            // look up the selected year.
            StageYears = GetSupportedYears();
        }
        public BaseAccountViewModel(string userId, string fullName, string email, string passwordHash, int studingYear, string googleId, string facebookId ,int userRole)
         : this()
        {
            UserId = userId;
            UserRole = userRole;
            FullName = fullName;
            Email = email;
            // Inferred from the passed email alone: any non-empty email sets this to true, while
            // an empty or null one leaves it false.
            IsEmailNotMobile = !string.IsNullOrEmpty(Email);
            // Only the hash is taken in; OldPassword and Password derive their values from it on
            // read, so no plain password is passed to the constructor.
            OldPasswordHash = passwordHash;
            try
            {
                StudingYear = studingYear;

                // The year lookup runs only for the two roles checked here; other roles keep the
                // default SupportedYear created with the field. If no entry has a matching
                // year_id, for example studingYear 0, FirstOrDefault gives null,
                // SelectedStudingYear becomes null and StudingYear keeps the passed value.
                if(userRole == Models.UserRole.Student || userRole == Models.UserRole.Kid)
                    SelectedStudingYear = StageYears.Where(s => s.year_id == studingYear).FirstOrDefault();

            }
            catch (Exception)
            {
                // this means that the student is not in school yet
            }
            GoogleId = googleId;
            FacebookId = facebookId;
                
        }
        public bool IsSocialAccount
        {
            get => _isSocialAccount;
            set
            {
                if (_isSocialAccount == value)
                    return;
                SetProperty(ref _isSocialAccount, value);
            }
        }
        public string UserId
        {
            get => _userId;
            set
            {
                if (string.Equals(_userId, value))
                    return;

                SetProperty(ref _userId, value);

            }
        }

        [Required(ErrorMessage ="من فضلك قم بإدخال الاسم")]
        public string FullName
        {
            get => _fullName;
            set
            {
                if (string.Equals(_fullName, value))
                    return;

                SetProperty(ref _fullName, value);

            }
        }

        /// <summary>
        /// Email is required unless UserRole equals 4, and a non-empty value must also pass
        /// EmailValidator.
        /// </summary>
        [RequiredIfNotEqual("UserRole", 4, ErrorMessage = "من فضلك قم بإدخال البريد الإلكتروني")]
        [EmailValidator(ErrorMessage = "من فضلك قم بإدخال بريد إلكتروني صحيح")]
        public string Email
        {
            get => _email;
            set
            {
                if (string.Equals(_email, value))
                    return;

                SetProperty(ref _email, value);
            }
        }
        
        public bool IsEmailNotMobile
        {
            get => _isEmailNotMobile;
            set
            {
                if (_isEmailNotMobile == value)
                    return;

                SetProperty(ref _isEmailNotMobile, value);
            }
        }

        public string GoogleId
        {
            get => _googleId;
            set
            {
                if (string.Equals(_googleId, value))
                    return;

                SetProperty(ref _googleId, value);
                RaisePropertyChanged();
            }
        }

        public string FacebookId
        {
            get => _facebookId;
            set
            {
                if (string.Equals(_facebookId, value))
                    return;

                SetProperty(ref _facebookId, value);
                RaisePropertyChanged();
 
            }
        }

        public string Password
        {
            get
            {
                // Falls back to the decrypted stored password when nothing new has been typed.
                // Example: OldPasswordHash holds a stored hash and _password is empty, so Password
                // returns OldPassword, and PasswordHash then encrypts that value again.
                if(string.IsNullOrEmpty(_password) && !string.IsNullOrEmpty(OldPassword))
                {
                    return OldPassword;
                }
                return _password;
            }
            set
            {
                if (string.Equals(_password, value))
                    return;
                SetProperty(ref _password, value);
                // PasswordHash is computed from Password on read, so listeners must be told it
                // changed whenever Password does.
                OnPropertyChanged(nameof(PasswordHash));

            }
        }

        public string PasswordHash
        {
            get
            {
                // Computed on every read with no caching, passing true to Encrypt; when neither a
                // typed nor a stored password exists it yields an empty string.
                return Password != null ? PasswordEncryption.Encrypt(Password, true): "";
            }

            set
            {
                if (string.Equals(_passwordHash, value))
                    return;
                _passwordHash = value;
                OnPropertyChanged(nameof(PasswordHash));
                RaisePropertyChanged(nameof(OldPasswordHash));

            }
        }

       

        public string OldPassword
        {
            get
            {
                // A stored hash takes precedence over a value assigned directly, so setting
                // OldPassword has no visible effect while OldPasswordHash is non-empty.
                if (!string.IsNullOrEmpty(OldPasswordHash))
                {
                    return PasswordEncryption.Decrypt(OldPasswordHash, true);
                }

                return _OldPassword;
            }
            set
            {
                if (string.Equals(_OldPassword, value))
                    return;
                SetProperty(ref _OldPassword, value);
                RaisePropertyChanged(nameof(OldPassword));
                // Password reads OldPassword as its fallback, so both Password and PasswordHash
                // are notified as well.
                RaisePropertyChanged(nameof(Password));
                OnPropertyChanged(nameof(PasswordHash));
            }
        }

        public string OldPasswordHash
        {
            get
            {
                return _OldPasswordHash;
            }
            set
            {
                if (string.Equals(_OldPasswordHash, value))
                    return;
                SetProperty(ref _OldPasswordHash, value);
                RaisePropertyChanged(nameof(OldPasswordHash));
                // Every property down the chain depends on this hash, so all three derived
                // properties are notified after it changes.
                OnPropertyChanged(nameof(OldPassword));
                OnPropertyChanged(nameof(Password));
                OnPropertyChanged(nameof(PasswordHash));
            }
        }

        #region Validators
        /// <summary>
        /// A study year is required only when UserRole equals 1, as given in the attribute's
        /// arguments.
        /// </summary>
        [RequiredIf("UserRole", 1, ErrorMessage = "من فضلك قم باختيار سنة دراسية")]
        public int StudingYear
        {
            get => _studingYear;
            set
            {
                if (_studingYear == value)
                    return;

                SetProperty(ref _studingYear, value);
            }
        }
        #endregion

        public int UserRole
        {
            get => _userRole;
            set
            {
                if (_userRole == value)
                    return;

                SetProperty(ref _userRole, value);
            }
        }

        #region studing years
        /// <summary>
        /// Starts as an empty SupportedYear rather than null, so bindings have an object before any
        /// year is chosen.
        /// </summary>
        private Models.SupportedYear _selectedstudingYear = new Models.SupportedYear();
        public Models.SupportedYear SelectedStudingYear
        {
            get => _selectedstudingYear;
            set
            {
                if (Equals(_selectedstudingYear, value))
                    return;

                _selectedstudingYear = value;
                OnPropertyChanged(nameof(SelectedStudingYear));

                // Choosing a year pushes its year_id into StudingYear, which carries the
                // validation attribute; clearing the selection with null leaves the previous
                // StudingYear in place.
                if (value != null)
                    StudingYear = value.year_id;

            }
        }

        private System.Collections.Generic.List<Models.SupportedYear> stageYears;
        public System.Collections.Generic.List<Models.SupportedYear> StageYears
        {
            get => stageYears;
            set
            {
                // List equality here is by reference, so assigning a new list with the same
                // entries still raises the change.
                if (Equals(StageYears, value))
                    return;

                stageYears = value;
                OnPropertyChanged(nameof(StageYears));
            }
        }

        /// <summary>
        /// Builds a fresh list of six entries with year_id 1 through 6 on each call, so every view
        /// model owns its own list and its own SupportedYear objects.
        /// </summary>
        private System.Collections.Generic.List<Models.SupportedYear> GetSupportedYears()
        {
            return new System.Collections.Generic.List<Models.SupportedYear>() {
               new Models.SupportedYear{year_id = 1, display_name = "الصف الأول الابتدائى"}
            ,  new Models.SupportedYear { year_id = 2, display_name = "الصف الثانى الابتدائى" }
            ,  new Models.SupportedYear { year_id = 3, display_name = "الصف الثالث الابتدائى" }
            ,  new Models.SupportedYear { year_id = 4, display_name = "الصف الرابع الابتدائى" }
            ,  new Models.SupportedYear { year_id = 5, display_name = "الصف الخامس الابتدائى" }
            ,  new Models.SupportedYear { year_id = 6, display_name = "الصف السادس الابتدائى" }
            };
        }

        #endregion
    }
}
