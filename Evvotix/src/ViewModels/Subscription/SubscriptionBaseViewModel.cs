/*
 * Holds the mobile number and operator code of a subscription form, with custom validation
 * attributes declaring the rule and Arabic error text for each input.
 */
using Evvotix.Validator;
using Evvotix.Validator.CustomDataAnnotation;
using System;
using System.Net.Http;

namespace Evvotix.ViewModels.Subscription
{
    public class SubscriptionBaseViewModel : ValidatableBase
    {
        public SubscriptionBaseViewModel()
        {

        }
        private string mobileNumber;
        [MobileNumberMust(ErrorMessage = "من فضلك قم بإدخال رقم موبايل صحيح (يتكون من 11 رقمًا)")]
        public string MobileNumber
        {
            get { return mobileNumber; }
            set
            {
                if (string.Equals(mobileNumber, value, StringComparison.Ordinal))
                {
                    return;
                }
                SetProperty(ref mobileNumber, value);
            }
        }
        private string operatorCode;
        /// <summary>
        /// RequiredIf names IsOneTimeDCB with the value false, so whether an operator code is
        /// required depends on that flag.
        /// </summary>
        [RequiredIf("IsOneTimeDCB", false, ErrorMessage = "من فضلك قم باختيار شبكة المحمول")]
        public string OperatorCode
        {
            get { return operatorCode; }
            set
            {
                if (string.Equals(operatorCode, value, StringComparison.Ordinal))
                {
                    return;
                }
                SetProperty(ref operatorCode, value);
            }
        }
        /// <summary>
        /// Only raises a change notification; this setter does not touch OperatorCode.
        /// </summary>
        private bool isOneTimeDCB;
        public bool IsOneTimeDCB
        {
            get { return isOneTimeDCB; }
            set
            {
                if (isOneTimeDCB == value)
                {
                    return;
                }
                isOneTimeDCB = value;
                RaisePropertyChanged();
            }
        }
    }
}
