/*
 * Wraps the LMS subscription and payment endpoints: product offers, Fawry initialization, grade
 * purchase, and the DCB flow of one-time payment, PIN confirmation and PIN resend. Each public
 * method calls a private helper that creates a CancellationTokenSource and sends the request
 * through authApi at user-initiated priority via RemoteRequestAsync. Every helper except
 * GetProductOfferList also records the request task's Id with that source in runningTasks. The
 * public method deserializes a success response into its DTO and otherwise returns a new empty
 * one. GradePurchase checks connectivity first and may store the purchase in the MonkeyCache
 * barrel instead of sending it, and ResendPinCodeDCB reports failure through a result type.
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

    public class SubscriptionService : BaseService, ISubscriptionService
    {
        /// <summary>
        /// Client for the subscription endpoints, rooted at ApiConstants.BaseLMS, shared by all
        /// helpers below.
        /// </summary>
        private readonly IApiService<ISubscriptionApi> authApi =
            new ApiService<ISubscriptionApi>(ApiConstants.BaseLMS);

        public SubscriptionService(
        IConnectivity connectivity,
        IUserDialogs userDialogs,
        ISettingsService settingsService
    )
        : base(connectivity, userDialogs, settingsService)
        {
        }

        /// <summary>
        /// Starts a Fawry payment for one product, user, grade and mobile number. A failed status
        /// yields a new empty FawryIntializeDTO, not null.
        /// </summary>
        public async Task<FawryIntializeDTO> FawryeInitialization(int ProductID, string UserId, int Grade, string MobileNumber)
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            FawryIntializeDTO ModelReturn = new FawryIntializeDTO();
            var response = await fawryeInitialization(ProductID, UserId, Grade, MobileNumber, cts.Token);
            if (response.IsSuccessStatusCode)
            {
                ModelReturn = await this.SerializeObjectAsync<FawryIntializeDTO>(response);
            }
            return ModelReturn;
        }

        /// <summary>
        /// Parameters pass through unchanged in the order user, grade, organization. Unlike the
        /// promo code service, this lookup sends no promo code and takes the grade as a string.
        /// </summary>
        public async Task<SubscriptionOfferDTO> GetProductOffer(string UserId, string GradeId, string ProductOrganization)
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            SubscriptionOfferDTO ModelReturn = new SubscriptionOfferDTO();
            var response = await GetProductOfferList(UserId, GradeId, ProductOrganization, cts.Token);
            if (response.IsSuccessStatusCode)
            {
                ModelReturn = await this.SerializeObjectAsync<SubscriptionOfferDTO>(response);
            }
            return ModelReturn;
        }

        public async Task<Error> GradePurchase(GradePurchase gradePurchase)
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            Error ModelReturn = new Error();

            // Takes the offline branch only when there is no internet access and the cached entry
            // under the grade purchase URL key has not expired. If the device is offline but that
            // entry has expired, the code falls through to the network call.
            if (Connectivity.NetworkAccess != NetworkAccess.Internet
                && !MonkeyCache.FileStore.Barrel.Current.IsExpired(ApiConstants.BaseLMS + "/LMS.asmx/LMS_GradePurchase"))
            {
                // The key is the endpoint URL, so the barrel holds one pending purchase at a time:
                // a second offline purchase while the entry is live replaces the first. The new
                // entry expires after 3 days, and nothing in this method sends it later.
                MonkeyCache.FileStore.Barrel.Current.Add(
                 key: ApiConstants.BaseLMS + "/LMS.asmx/LMS_GradePurchase",
                 data: gradePurchase,
                 expireIn: TimeSpan.FromDays(3));

                // Returns the empty Error, the same value a failed request gives, so the caller
                // gets no sign that the purchase was only stored.
                return ModelReturn;
            }

            // The model's fields are unpacked into the endpoint's separate arguments.
            var response = await GradePurchaseService(gradePurchase.ProductID, gradePurchase.UserId, gradePurchase.Grade,
                                                gradePurchase.TransactionId, cts.Token);

            if (response.IsSuccessStatusCode)
            {
                ModelReturn = await this.SerializeObjectAsync<Error>(response);
            }

            return ModelReturn;
        }

        /// <summary>
        /// Sends the product name, price, msisdn, operator code, order info and language.
        /// ConfirmPaymentTransactionDCB and ResendPinCodeDCB take a TransactionId instead of these
        /// payment details. A failed status returns a new empty LMS_OneTimePaymentDCBDTO.
        /// </summary>
        public async Task<LMS_OneTimePaymentDCBDTO> OneTimePaymentTransactionDCB(OneTimePaymentDCBDTO model)
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            LMS_OneTimePaymentDCBDTO ModelReturn = new LMS_OneTimePaymentDCBDTO();
            var response = await OneTimePaymentDCB(model.productName, model.productPrice, model.msisdn,
                                                                model.operatorCode, model.orderInfo, model.language, cts.Token);

            if (response.IsSuccessStatusCode)
            {
                ModelReturn = await this.SerializeObjectAsync<LMS_OneTimePaymentDCBDTO>(response);
            }
            return ModelReturn;
        }

        /// <summary>
        /// Sends the PIN with the TransactionId, user, product and grade. A failure returns a new
        /// empty LMS_ConfirmPaymentDTO.
        /// </summary>
        public async Task<LMS_ConfirmPaymentDTO> ConfirmPaymentTransactionDCB(LMS_ConfirmPaymentRequest model)
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            LMS_ConfirmPaymentDTO ModelReturn = new LMS_ConfirmPaymentDTO();
            var response = await ConfirmPaymentDCB(model.PinCode, model.TransactionId, model.UserId, model.ProductID, model.Grade, cts.Token);
            if (response.IsSuccessStatusCode)
            {
                ModelReturn = await this.SerializeObjectAsync<LMS_ConfirmPaymentDTO>(response);
            }
            return ModelReturn;
        }

        /// <summary>
        /// Unlike the other methods here, failure comes back as an UnexpectedResult instead of a
        /// default DTO, so callers branch on the result type. A success wraps the deserialized DTO
        /// in a SuccessResult.
        /// </summary>
        public async Task<Networking.Result.Result<LMS_ResendPinCodeDTO>> ResendPinCodeDCB(LMS_ResendPinCodeRequest model)
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            var response = await ResendPinCode(model.Language, model.TransactionId, model.UserId, model.ProductID, model.Grade, cts.Token);

            if (response.IsSuccessStatusCode)
            {
                return new Networking.Result.SuccessResult<LMS_ResendPinCodeDTO>(
                    await this.SerializeObjectAsync<LMS_ResendPinCodeDTO>(response));
            }

            return new Networking.Result.UnexpectedResult<LMS_ResendPinCodeDTO>();
        }

        /// <summary>
        /// The only helper in this class that does not record its task in runningTasks.
        /// </summary>
        private async Task<HttpResponseMessage> GetProductOfferList(string UserId, string GradeId, string ProductOrganization, CancellationToken cancellationToken)
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            var responce = RemoteRequestAsync(authApi.GetApi(Priority.UserInitiated).LMS_GetProductOffer(UserId, GradeId, ProductOrganization, cts.Token));
            return await responce;
        }

        /// <summary>
        /// productPrice (double) and language (int) pass through to the endpoint unchanged.
        /// </summary>
        private async Task<HttpResponseMessage> OneTimePaymentDCB(string productName, double productPrice, string msisdn,
                                                                        string operatorCode, string orderInfo, int language,
                                                                        CancellationToken cancellationToken)
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            var response = RemoteRequestAsync(authApi.GetApi(Priority.UserInitiated).TPayOneTimePaymentTransactionDCB(productName, productPrice, msisdn,
                                                            operatorCode, orderInfo, language, cts.Token));

            // Records the request task's Id with the source whose token the request carries, in
            // the base class's runningTasks. This happens before the await, so the entry exists
            // while the request is in flight.
            runningTasks.Add(response.Id, cts);
            return await response;
        }

        private async Task<HttpResponseMessage> ConfirmPaymentDCB(string PinCode, string TransactionId, string UserId,
                                                                    int ProductID, int Grade, CancellationToken cancellationToken)
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            var response = RemoteRequestAsync(authApi.GetApi(Priority.UserInitiated).TPayConfirmPaymentDCB(PinCode, TransactionId, UserId, ProductID, Grade, cts.Token));

            runningTasks.Add(response.Id, cts);
            return await response;
        }

        private async Task<HttpResponseMessage> ResendPinCode(string Language, string TransactionId, string UserId,
                                                                    int ProductID, int Grade, CancellationToken cancellationToken)
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            var response = RemoteRequestAsync(authApi.GetApi(Priority.UserInitiated).TPayResendPinCodeDCB(Language, TransactionId, UserId, ProductID, Grade, cts.Token));

            runningTasks.Add(response.Id, cts);
            return await response;
        }

        /// <summary>
        /// ProductID and Grade are strings here, while the Fawry and DCB helpers take ints for the
        /// same ideas.
        /// </summary>
        private async Task<HttpResponseMessage> GradePurchaseService(string ProductID, string UserId, string Grade, string TransactionId, CancellationToken cancellationToken)
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            var responce = RemoteRequestAsync(authApi.GetApi(Priority.UserInitiated).LMS_GradePurchase(ProductID, UserId, Grade, TransactionId, cts.Token));

            runningTasks.Add(responce.Id, cts);
            return await responce;
        }

        /// <summary>
        /// Helper for FawryeInitialization. It registers its task in runningTasks like the payment
        /// helpers.
        /// </summary>
        private async Task<HttpResponseMessage> fawryeInitialization(int ProductID, string UserId, int Grade, string MobileNumber, CancellationToken cancellationToken)
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            var responce = RemoteRequestAsync(authApi.GetApi(Priority.UserInitiated).LMS_FawryeInitialization(ProductID, UserId, Grade, MobileNumber, cts.Token));

            runningTasks.Add(responce.Id, cts);
            return await responce;
        }
    }
}
