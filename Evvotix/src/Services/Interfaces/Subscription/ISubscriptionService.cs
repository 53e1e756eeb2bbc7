/*
 * Declares the subscription and payment contract: read a product offer for a grade, run a DCB
 * payment in steps (start, confirm, resend the pin code), record a grade purchase, and start a
 * Fawry payment.
 */
using System.Threading.Tasks;
using Evvotix.DTO;
using Evvotix.Models;
using Evvotix.Networking.Result;

namespace Evvotix.Services.Interfaces.Subscription
{
    public interface ISubscriptionService
    {
        /// <summary>
        /// GradeId is a string here, but FawryeInitialization takes the grade as an int.
        /// </summary>
        Task<SubscriptionOfferDTO> GetProductOffer(string UserId, string GradeId,string ProductOrganization);

        Task<LMS_OneTimePaymentDCBDTO> OneTimePaymentTransactionDCB(OneTimePaymentDCBDTO model);

        Task<LMS_ConfirmPaymentDTO> ConfirmPaymentTransactionDCB(LMS_ConfirmPaymentRequest model);

        Task<Result<LMS_ResendPinCodeDTO>> ResendPinCodeDCB(LMS_ResendPinCodeRequest model);

        Task<Error> GradePurchase(GradePurchase gradePurchase);

        Task<FawryIntializeDTO> FawryeInitialization(int ProductID, string UserId,int Grade,string MobileNumber);
    }
}
