/*
 * Holds a mobile number and mobile operator for a subscription form, each wrapped in a
 * ValidatableObject whose rules are set once in the constructor. IsValid validates both fields and
 * succeeds only when both pass.
 */
using Prism.Mvvm;
using Evvotix.Validation;

namespace Evvotix.ViewModels.Data
{
    public class SubscribtionViewModel: BindableBase
    {

        private ValidatableObject<string> mobileNumber = new ValidatableObject<string>();
        private ValidatableObject<string> mobileOperator = new ValidatableObject<string>();
        public SubscribtionViewModel()
        { 
            // Mobile number rules: not empty, at least 11 characters, a valid mobile number, and a
            // valid starting digits. Each rule carries its own message.
            MobileNumber.Validations.Add(new IsNotNullOrEmptyRule<string>
            {
                ValidationMessage = "من فضلك قم بإدخال رقم موبايل صحيح (يتكون من 11 رقمًا)"
            });
            MobileNumber.Validations.Add(new IsValidMinimumLengthRule<string>
            {
                Min = 11,
                ValidationMessage = "من فضلك قم بإدخال رقم موبايل صحيح (يتكون من 11 رقمًا)"
            });
            MobileNumber.Validations.Add(new IValidMobileNumberRule<string>
            {
                ValidationMessage = "من فضلك قم بإدخال رقم موبايل صحيح (يتكون من 11 رقمًا)"
            });

            MobileNumber.Validations.Add(new IsStartingWithValidNumberRule<string>
            {
                ValidationMessage = "من فضلك ادخل رقم موبايل يبدا ب 01"
            });
            MobileOperator.Validations.Add(new IsNotNullOrEmptyRule<string>
            {
                ValidationMessage = "من فضلك قم باختيار شبكة المحمول"
            });
        }
        public ValidatableObject<string> MobileNumber
        {
            get => mobileNumber;
            set
            {
                if (Equals(MobileNumber, value))
                {
                    return;
                }
                mobileNumber= value;
                // nameof gives "MobileNumber", the same as this property's name. The operator
                // setter below also resolves to "MobileOperator".
                OnPropertyChanged(nameof(Models.LoginModel.MobileNumber));
            }
        }
        public ValidatableObject<string> MobileOperator
        {
            get => mobileOperator;
            set
            {
                if (Equals(MobileOperator, value))
                {
                    return;
                }
                mobileOperator = value;
                OnPropertyChanged(nameof(Models.SubscribtionModel.MobileOperator));
            }
        }
        public bool IsValid()
        {
            // Both fields are validated before combining, so each one shows its own errors.
            // isPasswordValid holds the operator's result.
            bool isMobileValid = MobileNumber.Validate();
            bool isPasswordValid = MobileOperator.Validate();
            return isMobileValid && isPasswordValid;
        }

    }
}
