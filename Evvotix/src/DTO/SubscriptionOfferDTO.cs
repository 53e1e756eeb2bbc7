/*
 * Lists mobile operators and product offers for subscribing, with two flags saying which payment
 * routes are enabled, plus an Error.
 */
using System.Collections.Generic;
using Evvotix.Models;
using Evvotix.ViewModels.Data;
using Evvotix.ViewModels.Subscription;

namespace Evvotix.DTO
{
    public class SubscriptionOfferDTO
    {
        public List<MobileNetworkCode> MobileOperatorList { get; set; }
        public List<ProductOffer> lstProduct { get; set; }
        public bool FawryEnabled { get; set; }
        public bool TPayEnabled { get; set; }
        public Error Error { set; get; }
    }
}
