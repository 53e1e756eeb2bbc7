/*
 * Payment reply shape: it inherits the request fields and adds a code, reference number, amount,
 * order status, payment time, status code, description and type.
 */
namespace Evvotix.Models
{
    public class FawryResponse : FawryModel
    {
        public string code { get; set; }

        public string referenceNumber { get; set; }

        public int orderAmount { get; set; }

        public string orderStatus { get; set; }

        public string paymentTime { get; set; }

        public int statusCode { get; set; }

        public string statusDescription { get; set; }

        public string type { get; set; }
    }
}
