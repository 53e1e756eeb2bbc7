using Refit;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Evvotix.Constant;
using Evvotix.DTO;

namespace Evvotix.Services.RefitAPI
{
    /// <summary>
    /// Direct calls to the TPay payment service (ApiConstants.TPayBaseLMS), not to the LMS
    /// service, so the paths have no "/LMS.asmx" part. Each model carries its own signature and
    /// is sent as JSON, because the wallet model nests its CustomerContactInfo, which a form
    /// cannot carry; the replies are read back as plain JSON.
    /// </summary>
    [Headers("Accept: " + Constants.Header.Key)]
    public interface ITPayApi
    {
        /// <summary>
        /// The two overloads are told apart by the model type: carrier billing or wallet.
        /// </summary>
        [Post("/InitializePremiumDirectPaymentTransaction")]
        Task<HttpResponseMessage> InitializePremiumDirectPaymentTransaction([Body(BodySerializationMethod.Serialized)] OneTimePaymentDCBDTO model, CancellationToken cancellationToken);

        [Post("/InitializePremiumDirectPaymentTransaction")]
        Task<HttpResponseMessage> InitializePremiumDirectPaymentTransaction([Body(BodySerializationMethod.Serialized)] OneTimePaymentWalletDTO model, CancellationToken cancellationToken);

        [Post("/ConfirmDirectPaymentTransaction")]
        Task<HttpResponseMessage> ConfirmDirectPaymentTransaction([Body(BodySerializationMethod.Serialized)] ConfirmPaymentRequest model, CancellationToken cancellationToken);

        [Post("/ResendVerificationPin")]
        Task<HttpResponseMessage> ResendVerificationPin([Body(BodySerializationMethod.Serialized)] ResendVerificationPin model, CancellationToken cancellationToken);
    }
}
