/*
 * Backs a change-password form: the old password, a new password and its confirmation are bound
 * and checked by data-annotation attributes through ValidatableBase. The two hash properties
 * return PasswordEncryption.Encrypt output computed from the plain values. Each plain setter skips
 * identical values, stores through SetProperty and then announces the hash that depends on it, so
 * a binding to a hash refreshes whenever its source changes.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Evvotix.Helpers;
using Evvotix.Validator;
using Evvotix.Validator.CustomDataAnnotation;


namespace Evvotix.ViewModels
{
    public class PasswordViewModel : ValidatableBase
    {
        private string _oldPassword;
        private string _oldPasswordHash;
        private string _newPassword;
        private string _newConfirmPassword;
        private string _passwordHash;

        /// <summary>
        /// Required rejects null, empty or whitespace-only input, and StringLength then allows 7 to
        /// 255 characters, so a 6-character entry fails and a 7-character one passes.
        /// </summary>
        [Required(ErrorMessage = "من فضلك قم بإدخال كلمة المرور")]
        [StringLength(255, MinimumLength = 7, ErrorMessage = "من فضلك استخدم كلمة مرور مكونة من 7 حروف أو أرقام على الأقل")]
        public string OldPassword
        {
            get => _oldPassword;
            set
            {
                // Ordinal comparison makes the setter a no-op for an identical string, so no
                // notifications fire.
                if (string.Equals(_oldPassword, value, StringComparison.Ordinal))
                    return;
                SetProperty(ref _oldPassword, value);
                // OldPasswordHash is computed from OldPassword on read, so it must be announced
                // here to be re-read.
                OnPropertyChanged(nameof(OldPasswordHash));
            }
        }

        public string OldPasswordHash
        {
            get
            {
                // A null OldPassword yields null, so Encrypt is only called with a non-null
                // string.
                if (OldPassword == null)
                    return _oldPassword;
                return OldPassword != null ? PasswordEncryption.Encrypt(OldPassword, true) : null;
            }
            set
            {
                if (string.Equals(_oldPasswordHash, value, StringComparison.Ordinal))
                    return;
                SetProperty(ref _oldPassword, value);
            }
        }

        /// <summary>
        /// Same length rules as OldPassword, plus a NotEqual attribute naming OldPassword as the
        /// property it is checked against.
        /// </summary>
        [Required(ErrorMessage = "من فضلك قم بإدخال كلمة المرور")]
        [StringLength(255, MinimumLength = 7, ErrorMessage = "من فضلك استخدم كلمة مرور مكونة من 7 حروف أو أرقام على الأقل")]
        [NotEqual("OldPassword", ErrorMessage = "أدخل كلمة مرور جديدة تختلف عن كلمة المرور القديمة")]
        public string NewPassword
        {
            get => _newPassword;
            set
            {
                if (string.Equals(_newPassword, value, StringComparison.Ordinal))
                    return;
                SetProperty(ref _newPassword, value);
                RaisePropertyChanged(nameof(NewPassword));
                // NewPasswordHash is computed from NewPassword, so it is announced alongside it.
                OnPropertyChanged(nameof(NewPasswordHash));
            }
        }

        /// <summary>
        /// Compare checks this value for equality against NewPassword; it has no length rule of its
        /// own.
        /// </summary>
        [Compare(nameof(NewPassword), ErrorMessage = "كلمة المرور وتأكيد كلمة المرور غير متطابقين ")]
        public string NewConfirmPassword
        {
            get => _newConfirmPassword;
            set
            {
                if (string.Equals(_newConfirmPassword, value, StringComparison.Ordinal))
                    return;
                SetProperty(ref _newConfirmPassword, value);
                RaisePropertyChanged(nameof(NewConfirmPassword));
            }
        }

        public string NewPasswordHash
        {
            // Computed on every read from NewPassword. Unlike OldPasswordHash, a null password
            // gives an empty string rather than null.
            get => NewPassword != null ? PasswordEncryption.Encrypt(NewPassword, true) : "";
            set
            {
                if (string.Equals(_passwordHash, value, StringComparison.Ordinal))
                    return;
                _passwordHash = value;
                OnPropertyChanged(nameof(NewPasswordHash));
            }
        }
    }
}
