/*
 * Holds the editable account fields of a user who signs in by email or mobile, on top of the
 * shared BaseAccountSetting data. The populating constructor copies the email, the mobile number
 * and their confirmation flags from a User, and keeps the stored password hash as OldPasswordHash.
 * The password properties are chained: OldPassword is decrypted from OldPasswordHash, and Password
 * falls back to OldPassword until a new one is typed. PasswordHash is recomputed from Password on
 * every read, so each setter raises change notifications for the properties that depend on it.
 */
using Evvotix.Helpers;
using Evvotix.Models;
using Evvotix.Validator.CustomDataAnnotation;
using System;
using System.Collections.Generic;

namespace Evvotix.ViewModels.Pages
{
    public class NormalUser : BaseAccountSetting
    {
        /// <summary>
        /// The parameterless form leaves every field here at its default, with no email, mobile
        /// number or password.
        /// </summary>
        public NormalUser():base()
        {

        }

        public NormalUser(User currentUser, List<Governorate> governorates, List<AvatarViewModel> avatarList = null)
            : base(currentUser, governorates, avatarList)
        {
            Email = currentUser.Email;
            EmailConfirmed = currentUser.EmailConfirmed;
            // True exactly when the user has a non-empty email. For example, a mobile-only user
            // with a null Email gets false.
            IsEmailNotMobile = string.IsNullOrEmpty(Email) ? false : true;

            // Only the stored hash is copied; OldPassword and Password are derived from it when
            // read.
            OldPasswordHash = currentUser.PasswordHash;
            MobileNumber = currentUser.MobileNumber;
            MobileNumberConfirmed = currentUser.MobileNumberConfirmed;
        }
        private string _email;

        [EmailValidator2(ErrorMessage = "من فضلك قم بإدخال بريد إلكتروني صحيح")]
        public string Email
        {
            get => _email;
            set
            {
                if (string.Equals(_email, value, StringComparison.Ordinal))
                {
                    return;
                }
                SetProperty(ref _email, value);
            }
        }
        private bool _emailConfirmed;
        public bool EmailConfirmed
        {
            get => _emailConfirmed;
            set
            {
                if (_emailConfirmed == value)
                {
                    return;
                }
                SetProperty(ref _emailConfirmed, value);
            }
        }
        private bool _isEmailNotMobile;

        public bool IsEmailNotMobile
        {
            get => _isEmailNotMobile;
            set
            {
                if (_isEmailNotMobile == value)
                {
                    return;
                }
                SetProperty(ref _isEmailNotMobile, value);
            }
        }
        private string _password;
        public string Password
        {
            get
            {
                // A null or empty typed password falls back to OldPassword, so an untouched form
                // still reports the current password.
                if (string.IsNullOrEmpty(_password) && !string.IsNullOrEmpty(OldPassword))
                {
                    return OldPassword;
                }
                return _password;
            }
            set
            {
                if (string.Equals(_password, value, StringComparison.Ordinal))
                {
                    return;
                }
                SetProperty(ref _password, value);
                OnPropertyChanged(nameof(PasswordHash));
            }
        }
        private string _passwordHash;
        public string PasswordHash
        {
            get
            {
                // Always computed from Password through PasswordEncryption.Encrypt; when Password
                // is null, the result is an empty string.
                if (Password != null)
                {
                    return PasswordEncryption.Encrypt(Password, true);
                }
                return "";
            }
            set
            {
                if (string.Equals(_passwordHash, value, StringComparison.Ordinal))
                {
                    return;
                }

                _passwordHash = value;
                OnPropertyChanged(nameof(PasswordHash));
                RaisePropertyChanged(nameof(OldPasswordHash));
            }
        }

        private string _OldPassword;
        public string OldPassword
        {
            get
            {
                // A non-empty stored hash always takes precedence over any value assigned to
                // OldPassword.
                if (!string.IsNullOrEmpty(OldPasswordHash)) return PasswordEncryption.Decrypt(OldPasswordHash, true);
                return _OldPassword;
            }
            set
            {
                if (string.Equals(_OldPassword, value, StringComparison.Ordinal))
                {
                    return;
                }
                SetProperty(ref _OldPassword, value);
                RaisePropertyChanged(nameof(OldPassword));
                RaisePropertyChanged(nameof(Password));
                OnPropertyChanged(nameof(PasswordHash));
            }
        }

        private string _OldPasswordHash;
        public string OldPasswordHash
        {
            get
            => _OldPasswordHash;

            set
            {
                if (string.Equals(_OldPasswordHash, value, StringComparison.Ordinal))
                {
                    return;
                }
                // Changing the stored hash changes OldPassword, the Password fallback and the
                // derived hash, so all three are notified.
                SetProperty(ref _OldPasswordHash, value);
                RaisePropertyChanged(nameof(OldPasswordHash));

                OnPropertyChanged(nameof(OldPassword));
                OnPropertyChanged(nameof(Password));
                OnPropertyChanged(nameof(PasswordHash));

            }
        }
        private string _mobileNumber;
        [MobileNumber(ErrorMessage = "من فضلك قم بإدخال رقم موبايل صحيح (يتكون من 11 رقمًا)")]
        public string MobileNumber
        {
            get => _mobileNumber;
            set
            {
                if (string.Equals(_mobileNumber, value, StringComparison.Ordinal))
                {
                    return;
                }
                SetProperty(ref _mobileNumber, value);
            }
        }
        private bool _mobileNumberConfirmed;
        public bool MobileNumberConfirmed
        {
            get => _mobileNumberConfirmed;
            set
            {
                if (_mobileNumberConfirmed == value)
                {
                    return;
                }
                SetProperty(ref _mobileNumberConfirmed, value);
            }
        }
    }
}
