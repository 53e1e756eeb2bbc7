/*
 * Plain data record tying a product, user and grade to one transaction id, all held as strings.
 */
namespace Evvotix.Models
{
  public class GradePurchase
    {
        public string ProductID { get; set; }
        public string UserId { get; set; }
        public string Grade { get; set; }
        public string TransactionId { get; set; }
    }
}
