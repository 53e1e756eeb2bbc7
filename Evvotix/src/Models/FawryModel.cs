/*
 * Builds a signed payment request from the caller's order and customer details plus merchant
 * settings taken from ApiConstants. The signature is the lowercase hex SHA-256 of the merchant
 * code, reference number, customer profile id, return URL, item id, price and security key,
 * concatenated in that order. It is computed once, in the constructor.
 */
using Evvotix.Constant;
using Evvotix.Services.Interfaces;
using System.Security.Cryptography;
using System.Text;

namespace Evvotix.Models
{
    public class FawryModel
    {
        public FawryModel() { }

        public FawryModel(string _merchantRefNum, string _customerMobile, string _customerEmail, string _customerName, string _itemId, string _price, string _baseUrl)
        {
            BaseUrl = _baseUrl;
            securekey = ApiConstants.FawrySecurityKey;
            merchantCode = ApiConstants.FawryMerchantCode;

            ScriptPlugin = ApiConstants.FawryScriptPlugin;
            merchantRefNum = _merchantRefNum;
            returnUrl = ApiConstants.FawryReturnUrl;
            customerMobile = _customerMobile;
            customerEmail = _customerEmail;
            customerName = _customerName;
            itemId = _itemId;
            price = _price;
            // Quantity is fixed at one and is not part of the signed string.
            quantity = 1;

            // customerProfileId is still unassigned here, and a null string concatenates as empty.
            // Changing any signed field after construction leaves the signature unchanged, because
            // nothing recomputes it.
            signature = ComputeStringToSha256Hash(merchantCode + merchantRefNum + customerProfileId + returnUrl + itemId + price + securekey);

        }
        public string BaseUrl { get; set; }

        private IBaseUrl _baseUrl { get; set; }
        public string ScriptPlugin { get; set; }

        public string securekey { get; set; }

        public string merchantCode { get; set; }

        public string merchantRefNum { get; set; }

        public string customerMobile { get; set; }

        public string customerEmail { get; set; }

        public string customerName { get; set; }

        public string customerProfileId { get; set; }

        public string itemId { get; set; }

        public string price { get; set; }

        public int quantity { get; set; }

        public string paymentMethod { get; set; }

        public string returnUrl { get; set; }

        public string signature { get; set; }

        /// <summary>
        /// Hashes the UTF-8 bytes and writes each byte as two lowercase hex digits, so the result
        /// is always 64 characters long; for example, a byte of 10 becomes "0a".
        /// </summary>
        string ComputeStringToSha256Hash(string plainText)
        {
            using (SHA256 sha256 = SHA256.Create())
            {
                byte[] data = sha256.ComputeHash(Encoding.UTF8.GetBytes(plainText));
                StringBuilder sBuilder = new StringBuilder();

                for (int i = 0; i < data.Length; i++)
                {
                    sBuilder.Append(data[i].ToString("x2"));
                }
                return sBuilder.ToString();
            }
        }

    }
}
