/*
 * Two DataAnnotations attributes that check an email field only when a flag on the validated
 * object is true. EmailValidator casts the object to BaseAccountViewModel and reads
 * IsEmailNotMobile, while EmailValidator2 casts it to ViewModels.Pages.NormalUser and reads
 * EmailConfirmed. When the flag is false, the value is accepted without a check. When it is true,
 * null and strings rejected by EmailAddressAttribute fail with the formatted ErrorMessage.
 */
using Evvotix.ViewModels;
using System.ComponentModel.DataAnnotations;
using System.Text.RegularExpressions;

namespace Evvotix.Validator.CustomDataAnnotation
{
    public class EmailValidator : ValidationAttribute
    {
        private string PropertyName
        {
            get;
            set;
        }


        private object DesiredValue
        {
            get;
            set;
        }

        public EmailValidator()
        {

        }

        public EmailValidator(string propertyName, object desiredvalue)
        {
            PropertyName = propertyName;
            DesiredValue = desiredvalue;
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            Regex reEmail = new Regex(@"^([\w\.\-]+)@([\w\-]+)((\.(\w){2,3})+)$");
            // The cast throws InvalidCastException when the validated object is not a
            // BaseAccountViewModel or a subclass of it.
            bool EmailConfirmed = ((BaseAccountViewModel)(validationContext.ObjectInstance)).IsEmailNotMobile;
            Regex r = new Regex("[0-9]+");
            Regex r2 = new Regex("[A-Z]+");
            Regex r3 = new Regex(@".{7,15}");
            Regex r4 = new Regex("[a-z]+");
            Regex r5 = new Regex(@"[!@#$%^&*()_+=\[{\]};:<>|./?,-]");
            Regex r6 = new Regex("[a-zA-Z]");
            // A false flag accepts any value, including null or a malformed address.
            if (EmailConfirmed is false)
            {
                return ValidationResult.Success;
            }


            if (value is not null)
            {
                var _value = value as string;

                // EmailAddressAttribute treats null as valid, so a non-string value that casts to
                // null passes here.
                if (!new EmailAddressAttribute().IsValid(_value))
                {
                    return new ValidationResult(FormatErrorMessage(validationContext.DisplayName));
                }

                return ValidationResult.Success;

            }


            return new ValidationResult(FormatErrorMessage(validationContext.DisplayName));
        }
    }

    /// <summary>
    /// Follows the same flow as EmailValidator, but it is tied to ViewModels.Pages.NormalUser and
    /// gated on its EmailConfirmed property instead of IsEmailNotMobile.
    /// </summary>
    public class EmailValidator2 : ValidationAttribute
    {
        private string PropertyName
        {
            get;
            set;
        }


        private object DesiredValue
        {
            get;
            set;
        }

        public EmailValidator2()
        {

        }

        public EmailValidator2(string propertyName, object desiredvalue)
        {
            PropertyName = propertyName;
            DesiredValue = desiredvalue;
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            Regex reEmail = new Regex(@"^([\w\.\-]+)@([\w\-]+)((\.(\w){2,3})+)$");
            // The cast throws InvalidCastException for any object that is not a NormalUser.
            bool EmailConfirmed = ((ViewModels.Pages.NormalUser)(validationContext.ObjectInstance)).EmailConfirmed;
            Regex r = new Regex("[0-9]+");
            Regex r2 = new Regex("[A-Z]+");
            Regex r3 = new Regex(@".{7,15}");
            Regex r4 = new Regex("[a-z]+");
            Regex r5 = new Regex(@"[!@#$%^&*()_+=\[{\]};:<>|./?,-]");
            Regex r6 = new Regex("[a-zA-Z]");
            // Only when EmailConfirmed is true must the value be non-null and pass
            // EmailAddressAttribute.
            if (EmailConfirmed is false)
            {
                return ValidationResult.Success;
            }


            if (value is not null)
            {
                var _value = value as string;

                if (!new EmailAddressAttribute().IsValid(_value))
                {
                    return new ValidationResult(FormatErrorMessage(validationContext.DisplayName));
                }

                return ValidationResult.Success;

            }


            return new ValidationResult(FormatErrorMessage(validationContext.DisplayName));
        }
    }
}
