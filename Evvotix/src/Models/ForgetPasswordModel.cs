/*
 * Holds the single email-or-phone entry of a password-reset form and splits it into Email or
 * MobileNumber as it is set. The EmailOrPhone setter is the only place the split happens. Email
 * and MobileNumber each ignore a value equal to the current one, so writing them from there raises
 * nothing when they are unchanged.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Evvotix.Validator;
using Evvotix.Validator.CustomDataAnnotation;

namespace Evvotix.Models
{
    public class ForgetPasswordModel : ValidatableBase
    {
        private string emailOrPhone;

        private string _email;
        private string _mobileNumber = string.Empty;

        public ForgetPasswordModel()
        {
        }


        [EmailOrPhone(ErrorMessage = "من فضلك قم بإدخال البريد الإلكتروني أو رقم موبايل")]
        [Required(ErrorMessage = "من فضلك قم بإدخال البريد الإلكتروني أو رقم موبايل")]
        public string EmailOrPhone
        {
            get => emailOrPhone;
            set
            {
                if (string.Equals(emailOrPhone, value, System.StringComparison.Ordinal)) return;
                SetProperty(ref emailOrPhone, value);
                // A value made only of digits counts as a phone number. Example: "0123" goes to
                // MobileNumber and clears Email, while "a1" goes to Email and clears MobileNumber.
                // An empty string also passes the all-digits test, so it lands in MobileNumber.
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
    }
}
