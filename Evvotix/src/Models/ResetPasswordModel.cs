/*
 * Holds the fields of a password reset: email or mobile number, verification code, new password
 * and its confirmation, with validation attributes for ValidatableBase to check. Setters skip
 * equal values by ordinal comparison, then store through SetProperty, which raises the change.
 * Password also raises PasswordHash, whose value is computed from Password.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Prism.Mvvm;
using Evvotix.Helpers;
using Evvotix.Validator;
using Evvotix.Validator.CustomDataAnnotation;

namespace Evvotix.Models {
    public class ResetPasswordModel : ValidatableBase {
        public ResetPasswordModel() {

        }
        string _password;
        /// <summary>
        /// Length must be 7 to 255 characters, so a 6-character password fails here; the custom
        /// PasswordValidator adds its own rule with the same message.
        /// </summary>
        [StringLength(255, MinimumLength = 7,ErrorMessage = "من فضلك استخدم كلمة مرور مكونة من 7 حروف أو أرقام على الأقل")]
        [PasswordValidator(ErrorMessage = "من فضلك استخدم كلمة مرور مكونة من 7 حروف أو أرقام على الأقل")]
        public string Password {
            get { return _password; }
            set {
                if (String.Equals(_password, value, StringComparison.Ordinal))
                    return;
                SetProperty(ref _password, value);
                // PasswordHash is derived on read, so its listeners are told whenever Password
                // changes.
                OnPropertyChanged(nameof(PasswordHash));
            }
        }
        string _ConfirmPassword;
        /// <summary>
        /// Compare checks this value against the current value of the property named Password.
        /// </summary>
        [Compare("Password", ErrorMessage = "كلمة المرور وتأكيد كلمة المرور غير متطابقين ")]
        public string ConfirmPassword {
            get { return _ConfirmPassword; }
            set {
                if (String.Equals(_ConfirmPassword, value, StringComparison.Ordinal))
                    return;
                SetProperty(ref _ConfirmPassword, value);
            }
        }
        string _passwordHash;
        public string PasswordHash {
            // A null Password yields an empty string instead of calling Encrypt; otherwise reads
            // encrypt the current Password, and a value set below is kept in _passwordHash but not
            // returned.
            get {
                if (Password != null)
                    return PasswordEncryption.Encrypt(Password, true);
                else
                    return "";
            }
            set {
                if (String.Equals(_passwordHash, value, StringComparison.Ordinal))
                    return;
                SetProperty(ref _passwordHash, value);
            }
        }
        string _Verfication;
        public string VerficationCode {
            get { return _Verfication; }
            set {
                if (String.Equals(_Verfication, value, StringComparison.Ordinal))
                    return;
                SetProperty(ref _Verfication, value);
            }
        }
        string _email;
        public string Email {
            get { return _email; }
            set {
                if (String.Equals(_email, value, StringComparison.Ordinal))
                    return;
                SetProperty(ref _email, value);
            }
        }
        /// <summary>
        /// Starts empty, while the other strings start null.
        /// </summary>
        string _mobileNumber = string.Empty;
        public string MobileNumber {
            get { return _mobileNumber; }
            set {
                if (String.Equals(_mobileNumber, value, StringComparison.Ordinal))
                    return;
                SetProperty(ref _mobileNumber, value);
            }
        }
    }
}
