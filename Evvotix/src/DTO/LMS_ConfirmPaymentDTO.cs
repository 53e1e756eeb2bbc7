/*
 * Two response wrappers, each pairing an Error with a payload: a ConfirmPaymentSuccessResponse for
 * confirmation and a BaseTPayResponse for a PIN resend.
 */
using Evvotix.Models;

namespace Evvotix.DTO
{
    public class LMS_ConfirmPaymentDTO
    {
        public Error Error { get; set; }

        public ConfirmPaymentSuccessResponse ConfirmPayment { get; set; }
    }
    public class LMS_ResendPinCodeDTO
    {
        public Error Error { get; set; }

        public BaseTPayResponse Resend { get; set; }
    }
}
