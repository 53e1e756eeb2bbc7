using Refit;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Evvotix.Constant;

namespace Evvotix.Services.RefitAPI
{
    /// <summary>
    /// Product offers and payments routed through the LMS service (carrier billing and Fawry).
    /// The direct calls to TPay itself are in ITPayApi.
    /// </summary>
    [Headers("Accept: " + Constants.Header.Key)]
    public interface ISubscriptionApi
    {
        /// <summary>
        /// The two LMS_GetProductOffer overloads differ only in ProductOrganization; the request
        /// builder tells them apart by their parameter types (three strings or two).
        /// </summary>
        [Get("/LMS.asmx/LMS_GetProductOffer")]
        Task<HttpResponseMessage> LMS_GetProductOffer(string UserId, string Grade, string ProductOrganization, CancellationToken cancellationToken);

        [Get("/LMS.asmx/LMS_GetProductOffer")]
        Task<HttpResponseMessage> LMS_GetProductOffer(string UserId, string Grade, CancellationToken cancellationToken);

        [Get("/LMS.asmx/TPayOneTimePaymentTransactionDCB")]
        Task<HttpResponseMessage> TPayOneTimePaymentTransactionDCB(string productName, double productPrice, string msisdn, string operatorCode, string orderInfo, int language, CancellationToken cancellationToken);

        [Get("/LMS.asmx/TPayConfirmPaymentDCB")]
        Task<HttpResponseMessage> TPayConfirmPaymentDCB(string PinCode, string TransactionId, string UserId, int ProductID, int Grade, CancellationToken cancellationToken);

        [Get("/LMS.asmx/TPayResendPinCodeDCB")]
        Task<HttpResponseMessage> TPayResendPinCodeDCB(string Language, string TransactionId, string UserId, int ProductID, int Grade, CancellationToken cancellationToken);

        [Get("/LMS.asmx/LMS_FawryeInitialization")]
        Task<HttpResponseMessage> LMS_FawryeInitialization(int ProductID, string UserId, int Grade, string MobileNumber, CancellationToken cancellationToken);

        [Get("/LMS.asmx/LMS_GradePurchase")]
        Task<HttpResponseMessage> LMS_GradePurchase(string ProductID, string UserId, string Grade, string TransactionId, CancellationToken cancellationToken);
    }
}
