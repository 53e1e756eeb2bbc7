/*
 * Validatable login form model that takes one email-or-phone entry plus a password, splits the
 * entry into Email or MobileNumber, and exposes a PasswordHash derived from the password.
 * FacebookLogin and GoogleLogin add a provider id and pass an optional email and password through
 * the same base constructor, so they share the splitting and hashing rules. The validation
 * attributes require the entry and a password of 7 to 255 characters.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Evvotix.Helpers;
using Evvotix.Validator;
using Evvotix.Validator.CustomDataAnnotation;
using Xamarin.Forms;

namespace Evvotix.Models
{
    public class LoginModel : ValidatableBase
    {
        public LoginModel()
        {
        }

        /// <summary>
        /// Assigns through the properties, so the entry is split at once. A null argument equals
        /// the null field and returns early, leaving Email and MobileNumber at their initial
        /// values. A call with no arguments picks the parameterless constructor instead.
        /// </summary>
        public LoginModel(string userEmailOrPhone = null, string password = null)
        {
            EmailOrPhone = userEmailOrPhone;
            Password = password;
        }

        private string emailOrPhone;

        private string _email;
        private string password;
        private string _passwordHash;
        private string _mobileNumber = string.Empty;

        [EmailOrPhone(ErrorMessage = "من فضلك قم بإدخال البريد الإلكتروني أو رقم موبايل")]
        [Required(ErrorMessage = "من فضلك قم بإدخال البريد الإلكتروني أو رقم موبايل")]
        public string EmailOrPhone
        {
            get => emailOrPhone;
            set
            {
                if (string.Equals(emailOrPhone, value, System.StringComparison.Ordinal)) return;
                SetProperty(ref emailOrPhone, value);
                // Null and empty entries are skipped here, unlike in ForgetPasswordModel, so
                // clearing the field keeps the last Email or MobileNumber.
                if (!string.IsNullOrEmpty(emailOrPhone))
                {
                    // Example: "0100" has only digits and goes to MobileNumber with Email cleared,
                    // while "ab1" goes to Email with MobileNumber cleared.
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
        }


        public string Email
        {
            get => _email;
            set
            {
                if (string.Equals(_email, value, System.StringComparison.Ordinal)) return;

                SetProperty(ref _email, value);
            }
        }


        public string MobileNumber
        {
            get => _mobileNumber;
            set
            {
                if (string.Equals(_mobileNumber, value, System.StringComparison.Ordinal)) return;

                SetProperty(ref _mobileNumber, value);
            }
        }

        [Required(ErrorMessage = "من فضلك قم بإدخال كلمة المرور")]
        [StringLength(255, MinimumLength = 7, ErrorMessage = "من فضلك استخدم كلمة مرور مكونة من 7 حروف أو أرقام على الأقل")]
        public string Password
        {
            get => password;
            set
            {
                if (string.Equals(password, value, System.StringComparison.Ordinal)) return;
                SetProperty(ref password, value);
                // PasswordHash is computed from Password, so its change is announced whenever
                // Password changes.
                OnPropertyChanged(nameof(PasswordHash));
            }
        }

        public string PasswordHash
        {
            get
            {
                // While Password is not null, the hash is recomputed from it on every read and any
                // stored _passwordHash is ignored. The stored value is returned only when Password
                // is null.
                if (Password != null)
                {
                    //Encrption class to convert string Password
                   return Password.Encrypt(true);
                }

                return _passwordHash;
            }
            // Only fills the fallback used when Password is null; it does not change what the
            // getter returns while a password is set.
            set
            {
                if (string.Equals(_passwordHash, value, System.StringComparison.Ordinal)) return;
                _passwordHash = value;
                OnPropertyChanged(nameof(PasswordHash));
            }
        }
    }

    public class FacebookLogin : LoginModel
    {
        /// <summary>
        /// Passes the optional email and password to LoginModel, so a digits-only userEmail is
        /// stored as MobileNumber, and then sets the provider id.
        /// </summary>
        public FacebookLogin(string facebookId, string userEmail = null, string password = null)
            : base(userEmail, password)
        {
            FacebookId = facebookId;
        }

        private string facebookId;

        public string FacebookId
        {
            get => facebookId;
            set
            {
                if (string.Equals(facebookId, value, System.StringComparison.Ordinal)) return;

                facebookId = value;
                OnPropertyChanged(nameof(FacebookId));
            }
        }
    }

    public class GoogleLogin : LoginModel
    {
        public GoogleLogin(string googleId, string userEmail = null, string password = null)
            : base(userEmail, password)
        {
            GoogleId = googleId;
        }

        private string googleId;

        public string GoogleId
        {
            get => googleId;
            set
            {
                if (string.Equals(googleId, value, System.StringComparison.Ordinal)) return;

                googleId = value;
                OnPropertyChanged(nameof(GoogleId));
            }
        }
    }
}
