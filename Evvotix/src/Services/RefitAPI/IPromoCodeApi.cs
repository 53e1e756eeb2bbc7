/*
 * Declares a cancellable Refit GET for product offers with a promo code. The C# name
 * LMS_GetProductOffer maps to the LMS_GetProductOfferWithPromo endpoint.
 */
using Refit;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Evvotix.DTO;

namespace Evvotix.Services.RefitAPI
{
    [Headers("Accept: "+Constants.Header.Key)]
    public interface IPromoCodeApi
    {
        [Get("/LMS.asmx/LMS_GetProductOfferWithPromo")]
        Task<HttpResponseMessage> LMS_GetProductOffer(string ProductOrganization, string PromoCode, string UserId, int Grade, CancellationToken cancellationToken);
    }
}
