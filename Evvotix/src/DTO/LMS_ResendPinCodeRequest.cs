/*
 * Request body to resend a PIN: transaction id, language and user id as text, with integer product
 * id and grade.
 */
namespace Evvotix.DTO
{
    public class LMS_ResendPinCodeRequest
    {
        public string TransactionId { get; set; }
        public string Language { get; set; }
        public string UserId { get; set; }
        public int ProductID { get; set; }
        public int Grade { get; set; }
    }
}
