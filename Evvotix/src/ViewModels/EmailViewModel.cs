/*
 * Collects login or sign-up credentials and marks them with validation attributes. A single
 * EmailOrPhone input is split on each change: an all-digit value is copied to MobileNumber and
 * Email is emptied, and anything else goes the other way. PasswordHash is derived from Password on
 * every read and is announced whenever Password changes. The Changed flags are plain bindable
 * booleans that nothing in this class sets.
 */
using Prism.Mvvm;
using Evvotix.Constant;
using Evvotix.Helpers;
using Evvotix.Validator;
using Evvotix.Validator.CustomDataAnnotation;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Evvotix.ViewModels
{
    public class EmailViewModel : ValidatableBase
    {
        private string emailOrPhone;
        /// <summary>
        /// This attribute has an empty message, so the only text among these two rules comes from
        /// Required.
        /// </summary>
        [EmailOrPhone(ErrorMessage = "")]
        [Required(ErrorMessage = "من فضلك قم بإدخال البريد الإلكتروني أو رقم موبايل")]
        public string EmailOrPhone
        {
            get { return emailOrPhone; }
            set
            {
                if (emailOrPhone == value) return;
                SetProperty(ref emailOrPhone, value);
                if (emailOrPhone.All(char.IsDigit))
                {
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
        private string _email;
        public string Email
        {
            get { return _email; }
            set
            {
                if (_email == value)
                    return;
                SetProperty(ref _email, value);
            }
        }
        private bool isEmailChanged;

        public bool IsEmailChanged
        {
            get
            {
                return isEmailChanged;
            }
            set
            {
                if (isEmailChanged == value)
                    return;
                isEmailChanged = value;
                RaisePropertyChanged();
            }
        }
        /// <summary>
        /// Starts as an empty string, while Email starts as null.
        /// </summary>
        private string _mobileNumber = string.Empty;
        public string MobileNumber
        {
            get { return _mobileNumber; }
            set
            {
                if (_mobileNumber == value)
                    return;
                SetProperty(ref _mobileNumber, value);
            }
        }

        private bool isMobileChanged;

        public bool IsMobileChanged
        {
            get
            {
                return isMobileChanged;
            }
            set
            {
                if (isMobileChanged == value)
                    return;
                isMobileChanged = value;
                RaisePropertyChanged();
            }
        }


        private string _password;
        /// <summary>
        /// Both rules share one message. StringLength limits the length to between 7 and 255
        /// characters.
        /// </summary>
        [PasswordValidator(ErrorMessage = "من فضلك استخدم كلمة مرور مكونة من 7 حروف أو أرقام على الأقل")]
        [StringLength(255, MinimumLength = 7, ErrorMessage = "من فضلك استخدم كلمة مرور مكونة من 7 حروف أو أرقام على الأقل")]
        public string Password
        {
            get { return _password; }
            set
            {
                if (_password == value)
                    return;
                SetProperty(ref _password, value);
                // PasswordHash has no stored source of its own that follows Password, so its
                // listeners are told here.
                OnPropertyChanged(nameof(PasswordHash));
            }
        }
        private string _passwordHash;
        public string PasswordHash
        {
            // Calls PasswordEncryption.Encrypt on the current Password with the flag true on every
            // read. A null Password gives "". The stored _passwordHash is not consulted.
            get { if (Password != null) { return PasswordEncryption.Encrypt(Password, true); } else { return ""; } }
            set
            {
                if (_passwordHash == value)
                    return;
                _passwordHash = value;
                OnPropertyChanged(nameof(PasswordHash));
            }
        }
    }
}
