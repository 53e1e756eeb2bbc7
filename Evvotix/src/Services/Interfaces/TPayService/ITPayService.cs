/*
 * Declares the TPay gateway contract: start a one-time payment by DCB or by wallet, both returning
 * the same response type, then confirm the payment or resend the confirmation pin.
 */
using System.Threading.Tasks;
using Evvotix.DTO;

namespace Evvotix.Services.Interfaces.TPayService
{
    public interface ITPayService
    {
        Task<OneTimePaymenResponse> OneTimePaymentTransactionDCB(OneTimePaymentDCBDTO model);

        Task<OneTimePaymenResponse> OneTimePaymentTransactionWallet(OneTimePaymentWalletDTO model);

        Task<ConfirmPaymentSuccessResponse> ConfirmPayment(ConfirmPaymentRequest model);

        Task<ConfirmPaymentSuccessResponse> ResendConfirmationPin(ResendVerificationPin model);
    }
}
