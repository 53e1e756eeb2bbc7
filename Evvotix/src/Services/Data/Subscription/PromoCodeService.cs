/*
 * Fetches the subscription offers that apply to a promo code. The public GetProductOfferList calls
 * its private overload, which sends one user-initiated request through the promo code API at the
 * LMS base address and hands back the raw HTTP response. The public method then turns a success
 * status into a SubscriptionOfferDTO.
 */
namespace Evvotix.Services.Data.Subscription
{
    using Evvotix.DTO;
    using System;
    using System.Net.Http;
    using System.Threading;
    using System.Threading.Tasks;
    using Acr.UserDialogs;
    using Fusillade;
    using Newtonsoft.Json;
    using Evvotix.Constant;
    using Evvotix.Models;
    using Evvotix.Services.Interfaces;
    using Evvotix.Services.Interfaces.Subscription;
    using Evvotix.Services.RefitAPI;
    using Xamarin.Essentials;
    using Xamarin.Essentials.Interfaces;

    public class PromoCodeService : BaseService, IPromoCodeService
    {
        /// <summary>
        /// Client for the promo code endpoints, rooted at ApiConstants.BaseLMS.
        /// </summary>
        private readonly IApiService<IPromoCodeApi> authApi =
            new ApiService<IPromoCodeApi>(ApiConstants.BaseLMS);

        public PromoCodeService(
        IConnectivity connectivity,
        IUserDialogs userDialogs,
        ISettingsService settingsService
)
        : base(connectivity, userDialogs, settingsService)
        {
        }

        public async Task<SubscriptionOfferDTO> GetProductOfferList(string ProductOrganization, string UserId, int GradeId, string promocode)
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            // On a non-success status the caller gets this new empty DTO rather than null, so a
            // null check can't tell a failed request from an empty result.
            SubscriptionOfferDTO ModelReturn = new SubscriptionOfferDTO();
            var response = await GetProductOfferList(ProductOrganization,UserId,GradeId, promocode, cts.Token);
            if (response.IsSuccessStatusCode)
            {
                ModelReturn = await this.SerializeObjectAsync<SubscriptionOfferDTO>(response);
            }
            return ModelReturn;
        }
        private async Task<HttpResponseMessage> GetProductOfferList(string ProductOrganization, string UserId,int GradeId, string promocode, CancellationToken cancellationToken)
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            // Arguments go out in the endpoint's order (organization, promo code, user, grade),
            // which differs from this method's order. Fusillade's UserInitiated priority queues
            // the request ahead of background work. This request is not recorded in runningTasks.
            var responce = RemoteRequestAsync(authApi.GetApi(Priority.UserInitiated).LMS_GetProductOffer(ProductOrganization, promocode, UserId, GradeId, cts.Token));
            return await responce;
        }
    }
}
