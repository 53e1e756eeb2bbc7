/*
 * Extends the one-time payment request with a nested block naming the customer and their account;
 * the block is null until assigned.
 */
namespace Evvotix.DTO
{
   public class OneTimePaymentWalletDTO: OneTimePaymentDCBDTO
    {
        public CustomerContactInfo CustomerContactInfo { get; set; }
    }

    public class CustomerContactInfo
    {
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string email { get; set; }
        public string accountNumber { get; set; }

    }
}
