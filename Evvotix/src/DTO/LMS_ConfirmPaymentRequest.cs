/*
 * Request body for confirming a payment: PIN code, transaction id and user id as text, with
 * integer product id and grade.
 */
namespace Evvotix.DTO
{
    public class LMS_ConfirmPaymentRequest
    {
        public string PinCode { get; set; }
        public string TransactionId { get; set; }
        public string UserId { get; set; }
        public int ProductID { get; set; }
        public int Grade { get; set; }
    }
}
