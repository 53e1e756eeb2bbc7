/*
 * Plain property bag for a one-time payment request, with a product name and price, an operator
 * code, order details and a language.
 */
namespace Evvotix.DTO
{
   public  class OneTimePaymentDCBDTO
    {
        public string signature {get;set;}
        public string productName { get; set; }
        public double productPrice { get; set; }
        public string msisdn { get; set; }    
        public string operatorCode { get; set; }
        public string orderInfo { get; set; }


        public int language { get; set; }

    }
}
