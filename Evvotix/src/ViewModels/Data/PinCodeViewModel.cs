using Evvotix.Constant;
using Evvotix.Validation;
using Prism.Mvvm;

namespace Evvotix.ViewModels.Data
{
    /// <summary>
    /// The code the service sent by SMS (or for a password reset) and the mobile it was sent to.
    /// The code must be given and be 4 digits; the service decides whether it is the right one.
    /// </summary>
    public class PinCodeViewModel : BindableBase
    {
        private ValidatableObject<string> verifiedCode = new ValidatableObject<string>();
        private ValidatableObject<string> mobileNumber = new ValidatableObject<string>();

        public PinCodeViewModel()
        {
            VerifiedCode.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = Strings.ValidationPinCodeWrongMessage });
            VerifiedCode.Validations.Add(new IsValidMinimumLengthRule<string> { Min = 4, ValidationMessage = Strings.ValidationPinCodeWrongMessage });
        }

        public ValidatableObject<string> VerifiedCode
        {
            get => verifiedCode;
            set => SetProperty(ref verifiedCode, value);
        }

        public ValidatableObject<string> MobileNumber
        {
            get => mobileNumber;
            set => SetProperty(ref mobileNumber, value);
        }

        public virtual bool Isvalid()
        {
            return VerifiedCode.Validate();
        }
    }
}
