/*
 * Declares one lookup of subscription offers for a product organization, user and grade, narrowed
 * by a promo code.
 */
using System.Threading.Tasks;
using Evvotix.DTO;

namespace Evvotix.Services.Interfaces.Subscription
{
    public interface IPromoCodeService
    {
        Task<SubscriptionOfferDTO> GetProductOfferList(string ProductOrganization, string UserId, int GradeId, string promocode);
    }
}
