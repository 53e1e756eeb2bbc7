/*
 * Signs and sends payment requests to the TPay API and reports their outcomes to the cloud log.
 * Each public method joins selected request fields into a string, signs it with CalculateDigest,
 * stores the result on the model's signature, and sends the model through a private helper that
 * wraps a Refit call in RemoteRequestAsync. A successful body is deserialized into the response
 * type; otherwise the method keeps a freshly constructed default instance. The method then writes
 * error entries to _cloudLogService for non-OK HTTP statuses and, except for the wallet call, for
 * the returned operationStatusCode. A one-time payment response carries a transactionId, which
 * ConfirmPayment and ResendConfirmationPin sign together with a pin code or a language.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Fusillade;
using Newtonsoft.Json;
using Refit;
using Evvotix.Constant;
using Evvotix.DTO;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.LogService;
using Evvotix.Services.Interfaces.TPayService;
using Evvotix.Services.RefitAPI;
using Xamarin.Essentials.Interfaces;
using System.Collections.Generic;

namespace Evvotix.Services.Data.TPay
{
    /// <summary>
    /// Fills in the signature on each outgoing payment model, then turns the HTTP result into a
    /// response object plus log entries; callers get a response object back rather than an
    /// exception for HTTP failures.
    /// </summary>
    public class TPayService : BaseService, ITPayService
    {
        /// <summary>
        /// Receives every diagnostic entry produced here; the entries are Exception objects that
        /// are logged, never thrown.
        /// </summary>
        protected ICloudLogService _cloudLogService;
        /// <summary>
        /// Shared Refit wrapper for the TPay endpoints, rooted at ApiConstants.TPayBaseLMS and
        /// created once per service instance; every private helper below goes through it with
        /// Fusillade's UserInitiated priority.
        /// </summary>
        IApiService<ITPayApi> authApi = new ApiService<ITPayApi>(ApiConstants.TPayBaseLMS);
        /// <summary>
        /// Connectivity, dialogs and settings go to BaseService, which provides _settingsService
        /// for the user id and name used in orderInfo and in the log entries.
        /// </summary>
        public TPayService(IConnectivity connectivity, IUserDialogs userDialogs, ISettingsService settingsService, IPrefernceSetting prefernceSetting, ICloudLogService cloudLogService) : base(connectivity, userDialogs, settingsService)
        {
            _cloudLogService = cloudLogService;
        }

        /// <summary>
        /// Stamps orderInfo, signs the request, sends it and returns the parsed response. The
        /// operationStatusCode checks split on 10, so every non-null response produces at least one
        /// log entry, and a code of 51 produces two.
        /// </summary>
        public async Task<OneTimePaymenResponse> OneTimePaymentTransactionDCB(OneTimePaymentDCBDTO model)
        {
            // The token from this source goes to the request, but nothing in this method ever
            // cancels it.
            CancellationTokenSource cts = new CancellationTokenSource();
            OneTimePaymenResponse ModelReturn = new OneTimePaymenResponse();
            // orderInfo is overwritten here even if the caller set it, and it must be set before
            // queryPara is built because it is part of the signed string. Its shape is a
            // four-digit year, two-digit month, day and 24-hour hour, then ":mm:ss", then a colon
            // and the current user id.
            model.orderInfo = string.Format("{0}:{1}", DateTime.Now.ToString("yyyyMMddHH:mm:ss"), _settingsService.UserIdSetting);
            // The six fields are joined with no separator, in this exact order, so reordering them
            // or adding a delimiter changes the signature. For example, productName "A",
            // productPrice 5 and msisdn "123" begin the string as "A5123".
            string queryPara = string.Format("{0}{1}{2}{3}{4}{5}", model.productName, model.productPrice, model.msisdn, model.operatorCode, model.orderInfo, model.language);
            // The returned value has the form "publicKey:hexdigest" and goes into model.signature,
            // so it is serialized with the request body.
            var digist = CalculateDigest(ApiConstants.TPayPublicKey, ApiConstants.TPayPrivateKey, queryPara);
            model.signature = digist;

            // Awaits the Refit call through RemoteRequestAsync; the returned message is read
            // several more times below, once per log block.
            HttpResponseMessage response = await OneTimePaymentDCB(model, cts.Token);

            // Only a 2xx status replaces the default ModelReturn. Any other status leaves the
            // default instance in place, and the operationStatusCode checks further down then run
            // against that default instance.
            if (response.IsSuccessStatusCode)
            {
                ModelReturn = JsonConvert.DeserializeObject<OneTimePaymenResponse>(await response.Content.ReadAsStringAsync());

            }
            // A 400 response is logged here and logged again by the next block, because 400 is
            // also not OK.
            if (response.StatusCode == HttpStatusCode.BadRequest)
            {

                Exception _exception = new Exception("OneTimePaymentTransactionDCB BadRequest");
                Dictionary<string, string> data = new Dictionary<string, string>();
                var jsonResponse = await response.Content.ReadAsStringAsync();
                data.Add("Response statusCode", response.StatusCode.ToString());
                data.Add("Response string", jsonResponse);
                data.Add("User Id : ", _settingsService.UserIdSetting);
                data.Add("User Name : ", _settingsService.UserNameSetting);
                // Only the signature, msisdn and operatorCode of the request are logged, each
                // JSON-serialized, so a string value appears with its quotes.
                data.Add("model signature : ", JsonConvert.SerializeObject(model.signature));
                data.Add("model msisdn : ", JsonConvert.SerializeObject(model.msisdn));
                data.Add("model operatorCode : ", JsonConvert.SerializeObject(model.operatorCode));
                _cloudLogService.LogError(_exception, data);
            }
            // Catches every status other than 200, including other 2xx codes that were
            // deserialized above. For those, the response is logged as an error even though
            // ModelReturn holds parsed data.
            if (response.StatusCode != HttpStatusCode.OK)
            {

                Exception _exception = new Exception("OneTimePaymentTransactionDCB Not equal OK");
                Dictionary<string, string> data = new Dictionary<string, string>();
                var jsonResponse = await response.Content.ReadAsStringAsync();
                data.Add("Response statusCode", response.StatusCode.ToString());
                data.Add("Response string", jsonResponse);
                data.Add("User Id : ", _settingsService.UserIdSetting);
                data.Add("User Name : ", _settingsService.UserNameSetting);
                data.Add("model signature : ", JsonConvert.SerializeObject(model.signature));
                data.Add("model msisdn : ", JsonConvert.SerializeObject(model.msisdn));
                data.Add("model operatorCode : ", JsonConvert.SerializeObject(model.operatorCode));
                _cloudLogService.LogError(_exception, data);
            }
            // DeserializeObject can yield null for a body such as the JSON literal null. In that
            // case none of the operationStatusCode logging runs and null is returned.
            if (ModelReturn != null)
            {
                // A code of 10 is also recorded as an error entry. This branch adds the
                // transactionId, msisdn and verificationMethod from the response to the log entry.
                if (ModelReturn.operationStatusCode == 10)
                {

                    Exception _exception = new Exception("OneTimePaymentTransactionDCB operationStatusCode == 10");
                    Dictionary<string, string> data = new Dictionary<string, string>();
                    var jsonResponse = await response.Content.ReadAsStringAsync();
                    data.Add("Response statusCode", ModelReturn.operationStatusCode.ToString());
                    data.Add("Response string", jsonResponse);
                    data.Add("User Id : ", _settingsService.UserIdSetting);
                    data.Add("User Name : ", _settingsService.UserNameSetting);
                    data.Add("model signature : ", JsonConvert.SerializeObject(model.signature));
                    data.Add("model msisdn : ", JsonConvert.SerializeObject(model.msisdn));
                    data.Add("model operatorCode : ", JsonConvert.SerializeObject(model.operatorCode));
                    data.Add("ModelReturn operationStatusCode : ", JsonConvert.SerializeObject(ModelReturn.operationStatusCode));
                    data.Add("ModelReturn transactionId : ", JsonConvert.SerializeObject(ModelReturn.transactionId));
                    data.Add("ModelReturn msisdn : ", JsonConvert.SerializeObject(ModelReturn.msisdn));
                    data.Add("ModelReturn verificationMethod : ", JsonConvert.SerializeObject(ModelReturn.verificationMethod));
                    _cloudLogService.LogError(_exception, data);
                }
                // Runs for every code other than 10, so together with the block above exactly one
                // of the two always fires when ModelReturn is not null.
                if (ModelReturn.operationStatusCode != 10)
                {

                    Exception _exception = new Exception("OneTimePaymentTransactionDCB operationStatusCode != 10");
                    Dictionary<string, string> data = new Dictionary<string, string>();
                    var jsonResponse = await response.Content.ReadAsStringAsync();
                    data.Add("Response statusCode", ModelReturn.operationStatusCode.ToString());
                    // Re-parses the same body as BaseTPayResponse only to pull out ErrorMessage
                    // for the log entry.
                    var DesError = JsonConvert.DeserializeObject<BaseTPayResponse>(jsonResponse);
                    data.Add("Response string", jsonResponse);
                    data.Add("User Id : ", _settingsService.UserIdSetting);
                    data.Add("User Name : ", _settingsService.UserNameSetting);
                    data.Add("model signature : ", JsonConvert.SerializeObject(model.signature));
                    data.Add("model msisdn : ", JsonConvert.SerializeObject(model.msisdn));
                    data.Add("model operatorCode : ", JsonConvert.SerializeObject(model.operatorCode));
                    data.Add("Response string after Des ", DesError.ErrorMessage);
                    _cloudLogService.LogError(_exception, data);

                }


                // Independent of the two checks above, so a 51 response is logged both by the !=
                // 10 block and by this one.
                if (ModelReturn.operationStatusCode == 51)
                {

                    Exception _exception = new Exception("OneTimePaymentTransactionDCB operationStatusCode == 51");
                    Dictionary<string, string> data = new Dictionary<string, string>();
                    var jsonResponse = await response.Content.ReadAsStringAsync();
                    var DesError = JsonConvert.DeserializeObject<BaseTPayResponse>(jsonResponse);
                    data.Add("Response statusCode", ModelReturn.operationStatusCode.ToString());
                    data.Add("Response string", jsonResponse);
                    data.Add("User Id : ", _settingsService.UserIdSetting);
                    data.Add("User Name : ", _settingsService.UserNameSetting);
                    data.Add("model signature : ", JsonConvert.SerializeObject(model.signature));
                    data.Add("model msisdn : ", JsonConvert.SerializeObject(model.msisdn));
                    data.Add("model operatorCode : ", JsonConvert.SerializeObject(model.operatorCode));
                    data.Add("Response string after Des ", DesError.ErrorMessage);
                    _cloudLogService.LogError(_exception, data);
                }


            }
            // Returns the parsed response, the untouched default instance after a non-2xx status,
            // or null when the body deserialized to null.
            return ModelReturn;
        }

        /// <summary>
        /// Same flow as the DCB call, but orderInfo is taken from the caller's model as given, and
        /// no operationStatusCode logging happens; only non-OK HTTP statuses produce log entries.
        /// </summary>
        public async Task<OneTimePaymenResponse> OneTimePaymentTransactionWallet(OneTimePaymentWalletDTO model)
        {
            CancellationTokenSource cts = new CancellationTokenSource();

            OneTimePaymenResponse ModelReturn = new OneTimePaymenResponse();
            // Uses the same six-field concatenation as the DCB call, so orderInfo must already be
            // filled in by the caller before this method runs.
            string queryPara = string.Format("{0}{1}{2}{3}{4}{5}", model.productName, model.productPrice, model.msisdn, model.operatorCode, model.orderInfo, model.language);
            var digist = CalculateDigest(ApiConstants.TPayPublicKey, ApiConstants.TPayPrivateKey, queryPara);
            model.signature = digist;
            // The helper posts this wallet model to the same
            // InitializePremiumDirectPaymentTransaction endpoint that the DCB helper uses.
            HttpResponseMessage response = await OneTimePaymentWallet(model, cts.Token);
            if (response.IsSuccessStatusCode)
            {
                ModelReturn = JsonConvert.DeserializeObject<OneTimePaymenResponse>(await response.Content.ReadAsStringAsync());

            }
            // Unlike the DCB call, this entry serializes the whole model, including its signature,
            // into the log entry.
            if (response.StatusCode == HttpStatusCode.BadRequest)
            {

                Exception _exception = new Exception("OneTimePaymentTransactionWallet BadRequest");
                Dictionary<string, string> data = new Dictionary<string, string>();
                var jsonResponse = await response.Content.ReadAsStringAsync();
                data.Add("Response statusCode", response.StatusCode.ToString());
                data.Add("Response string", jsonResponse);
                data.Add("User Id : ", _settingsService.UserIdSetting);
                data.Add("User Name : ", _settingsService.UserNameSetting);
                data.Add("model : ", JsonConvert.SerializeObject(model));
                _cloudLogService.LogError(_exception, data);
            }
            // For a 400 response this block runs as well, so that status yields two entries.
            if (response.StatusCode != HttpStatusCode.OK)
            {

                Exception _exception = new Exception("OneTimePaymentTransactionWallet Not equal OK");
                Dictionary<string, string> data = new Dictionary<string, string>();
                var jsonResponse = await response.Content.ReadAsStringAsync();
                data.Add("Response statusCode", response.StatusCode.ToString());
                data.Add("Response string", jsonResponse);
                data.Add("User Id : ", _settingsService.UserIdSetting);
                data.Add("User Name : ", _settingsService.UserNameSetting);
                data.Add("model Item : ", JsonConvert.SerializeObject(model));
                _cloudLogService.LogError(_exception, data);
            }


            // Returns the parsed body after a 2xx status, otherwise the default instance, which
            // the caller has to tell apart from a real result.
            return ModelReturn;
        }

        /// <summary>
        /// Signs transactionId plus pinCode, sends the confirmation and logs the outcome. The
        /// checks split on operationStatusCode 0, so every non-null response is logged at least
        /// once, and 51 is logged twice.
        /// </summary>
        public async Task<ConfirmPaymentSuccessResponse> ConfirmPayment(ConfirmPaymentRequest model)
        {
            CancellationTokenSource cts = new CancellationTokenSource();

            ConfirmPaymentSuccessResponse ModelReturn = new ConfirmPaymentSuccessResponse();
            // Example: a transactionId of "T1" and a pinCode of "1234" are signed as "T11234". The
            // order of the two fields matters because there is no separator between them.
            string queryPara = string.Format("{0}{1}", model.transactionId, model.pinCode);
            var digist = CalculateDigest(ApiConstants.TPayPublicKey, ApiConstants.TPayPrivateKey, queryPara);
            model.signature = digist;
            HttpResponseMessage response = await ConfirmPaymentService(model, cts.Token);
            if (response.IsSuccessStatusCode)
            {
                ModelReturn = JsonConvert.DeserializeObject<ConfirmPaymentSuccessResponse>(await response.Content.ReadAsStringAsync());

            }
            // The anonymous object keeps pinCode out of the HTTP failure entries; only
            // transactionId and signature are serialized.
            if (response.StatusCode == HttpStatusCode.BadRequest)
            {

                Exception _exception = new Exception("ConfirmPayment BadRequest");
                Dictionary<string, string> data = new Dictionary<string, string>();
                var jsonResponse = await response.Content.ReadAsStringAsync();
                data.Add("Response statusCode", response.StatusCode.ToString());
                data.Add("Response string", jsonResponse);
                data.Add("User Id : ", _settingsService.UserIdSetting);
                data.Add("User Name : ", _settingsService.UserNameSetting);
                data.Add("model : ", JsonConvert.SerializeObject(new { model.transactionId, model.signature }));
                _cloudLogService.LogError(_exception, data);
            }
            // Also fires for 400 and for any 2xx status other than 200, just as in the payment
            // methods above.
            if (response.StatusCode != HttpStatusCode.OK)
            {

                Exception _exception = new Exception("ConfirmPayment Not equal OK");
                Dictionary<string, string> data = new Dictionary<string, string>();
                var jsonResponse = await response.Content.ReadAsStringAsync();
                data.Add("Response statusCode", response.StatusCode.ToString());
                data.Add("Response string", jsonResponse);
                data.Add("User Id : ", _settingsService.UserIdSetting);
                data.Add("User Name : ", _settingsService.UserNameSetting);
                data.Add("model Item : ", JsonConvert.SerializeObject(new { model.transactionId, model.signature }));
                _cloudLogService.LogError(_exception, data);
            }

            // Null only when the successful body deserialized to null; after a failed status, this
            // block runs on the default instance.
            if (ModelReturn != null)
            {

                // A code of 0 is logged too, with the charged amount, the currency code and the
                // response's ErrorMessage.
                if (ModelReturn.operationStatusCode == 0)
                {

                    Exception _exception = new Exception("ConfirmPayment operationStatusCode == 0");
                    Dictionary<string, string> data = new Dictionary<string, string>();
                    var jsonResponse = await response.Content.ReadAsStringAsync();
                    data.Add("Response statusCode", ModelReturn.operationStatusCode.ToString());
                    data.Add("Response string", jsonResponse);
                    data.Add("User Id : ", _settingsService.UserIdSetting);
                    data.Add("User Name : ", _settingsService.UserNameSetting);
                    data.Add("model Request signature : ", JsonConvert.SerializeObject(model.signature));
                    // The pin is replaced by a fixed mask in every operationStatusCode entry, so
                    // the entered code never reaches the cloud log.
                    data.Add("model Request pincode : ", "***");
                    data.Add("model Request transactionId : ", JsonConvert.SerializeObject(model.transactionId));
                    data.Add("ModelReturn operationStatusCode : ", JsonConvert.SerializeObject(ModelReturn.operationStatusCode));
                    data.Add("ModelReturn ErrorMessage : ", JsonConvert.SerializeObject(ModelReturn.ErrorMessage));
                    data.Add("ModelReturn amountCharged : ", JsonConvert.SerializeObject(ModelReturn.amountCharged));
                    data.Add("ModelReturn currencyCode : ", JsonConvert.SerializeObject(ModelReturn.currencyCode));
                    _cloudLogService.LogError(_exception, data);

                }
                // This is the complement of the check above, so exactly one of the two runs. The
                // raw body is parsed again as BaseTPayResponse for its ErrorMessage.
                if (ModelReturn.operationStatusCode != 0)
                {

                    Exception _exception = new Exception("ConfirmPayment operationStatusCode != 0");
                    Dictionary<string, string> data = new Dictionary<string, string>();
                    var jsonResponse = await response.Content.ReadAsStringAsync();
                    var DesError = JsonConvert.DeserializeObject<BaseTPayResponse>(jsonResponse);
                    data.Add("Response statusCode", ModelReturn.operationStatusCode.ToString());
                    data.Add("Response string", jsonResponse);
                    data.Add("User Id : ", _settingsService.UserIdSetting);
                    data.Add("User Name : ", _settingsService.UserNameSetting);
                    data.Add("model Request signature : ", JsonConvert.SerializeObject(model.signature));
                    data.Add("model Request pincode : ", "***");
                    data.Add("model Request transactionId : ", JsonConvert.SerializeObject(model.transactionId));
                    data.Add("ModelReturn operationStatusCode : ", JsonConvert.SerializeObject(ModelReturn.operationStatusCode));
                    data.Add("ModelReturn ErrorMessage : ", JsonConvert.SerializeObject(ModelReturn.ErrorMessage));
                    data.Add("ModelReturn amountCharged : ", JsonConvert.SerializeObject(ModelReturn.amountCharged));
                    data.Add("ModelReturn currencyCode : ", JsonConvert.SerializeObject(ModelReturn.currencyCode));
                    data.Add("Response string after Des ", DesError.ErrorMessage);
                    _cloudLogService.LogError(_exception, data);

                }


                // A separate check, so a 51 response gets this entry on top of the != 0 entry.
                if (ModelReturn.operationStatusCode == 51)
                {

                    Exception _exception = new Exception("ConfirmPayment operationStatusCode == 51");
                    Dictionary<string, string> data = new Dictionary<string, string>();
                    var jsonResponse = await response.Content.ReadAsStringAsync();
                    var DesError = JsonConvert.DeserializeObject<BaseTPayResponse>(jsonResponse);
                    data.Add("Response statusCode", ModelReturn.operationStatusCode.ToString());
                    data.Add("Response string", jsonResponse);
                    data.Add("User Id : ", _settingsService.UserIdSetting);
                    data.Add("User Name : ", _settingsService.UserNameSetting);
                    data.Add("model Request signature : ", JsonConvert.SerializeObject(model.signature));
                    data.Add("model Request pincode : ", "***");
                    data.Add("model Request transactionId : ", JsonConvert.SerializeObject(model.transactionId));
                    data.Add("ModelReturn operationStatusCode : ", JsonConvert.SerializeObject(ModelReturn.operationStatusCode));
                    data.Add("ModelReturn ErrorMessage : ", JsonConvert.SerializeObject(ModelReturn.ErrorMessage));
                    data.Add("ModelReturn amountCharged : ", JsonConvert.SerializeObject(ModelReturn.amountCharged));
                    data.Add("ModelReturn currencyCode : ", JsonConvert.SerializeObject(ModelReturn.currencyCode));
                    data.Add("Response string after Des ", DesError.ErrorMessage);
                    _cloudLogService.LogError(_exception, data);
                }
            }


            // Returns the same kind of result as the other methods: the parsed body, the default
            // instance or null.
            return ModelReturn;
        }

        /// <summary>
        /// Asks the API to resend the pin for an existing transaction. The signed string is
        /// transactionId followed by language, and the result is parsed into the same
        /// ConfirmPaymentSuccessResponse type that ConfirmPayment uses.
        /// </summary>
        public async Task<ConfirmPaymentSuccessResponse> ResendConfirmationPin(ResendVerificationPin model)
        {
            CancellationTokenSource cts = new CancellationTokenSource();

            ConfirmPaymentSuccessResponse ModelReturn = new ConfirmPaymentSuccessResponse();
            // Example: transactionId "T1" with language "en" is signed as "T1en"; the two values
            // are joined without a separator.
            string queryPara = string.Format("{0}{1}", model.transactionId, model.language);
            var digist = CalculateDigest(ApiConstants.TPayPublicKey, ApiConstants.TPayPrivateKey, queryPara);
            model.signature = digist;
            // Sent through ResendConfirmationPinService, which calls the ResendVerificationPin
            // endpoint.
            HttpResponseMessage response = await ResendConfirmationPinService(model, cts.Token);
            if (response.IsSuccessStatusCode)
            {
                ModelReturn = JsonConvert.DeserializeObject<ConfirmPaymentSuccessResponse>(await response.Content.ReadAsStringAsync());

            }
            // HTTP failure entries here carry only the signature and transactionId of the request.
            if (response.StatusCode == HttpStatusCode.BadRequest)
            {

                Exception _exception = new Exception("ResendConfirmationPin BadRequest");
                Dictionary<string, string> data = new Dictionary<string, string>();
                var jsonResponse = await response.Content.ReadAsStringAsync();
                data.Add("Response statusCode", response.StatusCode.ToString());
                data.Add("Response string", jsonResponse);
                data.Add("User Id : ", _settingsService.UserIdSetting);
                data.Add("User Name : ", _settingsService.UserNameSetting);
                data.Add("model signature : ", JsonConvert.SerializeObject(model.signature));
                data.Add("model transactionId : ", JsonConvert.SerializeObject(model.transactionId));
                _cloudLogService.LogError(_exception, data);
            }
            if (response.StatusCode != HttpStatusCode.OK)
            {

                Exception _exception = new Exception("ResendConfirmationPin Not equal OK");
                Dictionary<string, string> data = new Dictionary<string, string>();
                var jsonResponse = await response.Content.ReadAsStringAsync();
                data.Add("Response statusCode", response.StatusCode.ToString());
                data.Add("Response string", jsonResponse);
                data.Add("User Id : ", _settingsService.UserIdSetting);
                data.Add("User Name : ", _settingsService.UserNameSetting);
                data.Add("model signature : ", JsonConvert.SerializeObject(model.signature));
                data.Add("model transactionId : ", JsonConvert.SerializeObject(model.transactionId));
                _cloudLogService.LogError(_exception, data);
            }

            // The checks below mirror ConfirmPayment's: one of the 0 and non-0 blocks always runs
            // on a non-null result, and 51 adds a second entry.
            if (ModelReturn != null)
            {

                if (ModelReturn.operationStatusCode == 0)
                {

                    Exception _exception = new Exception("ResendConfirmationPin operationStatusCode == 0");
                    Dictionary<string, string> data = new Dictionary<string, string>();
                    var jsonResponse = await response.Content.ReadAsStringAsync();
                    data.Add("Response statusCode", ModelReturn.operationStatusCode.ToString());
                    data.Add("Response string", jsonResponse);
                    data.Add("User Id : ", _settingsService.UserIdSetting);
                    data.Add("User Name : ", _settingsService.UserNameSetting);
                    data.Add("model Request signature : ", JsonConvert.SerializeObject(model.signature));
                    // The request language is logged instead of a pin, since this request carries
                    // no pin.
                    data.Add("model Request language : ", JsonConvert.SerializeObject(model.language));
                    data.Add("model Request transactionId : ", JsonConvert.SerializeObject(model.transactionId));
                    data.Add("ModelReturn operationStatusCode : ", JsonConvert.SerializeObject(ModelReturn.operationStatusCode));
                    data.Add("ModelReturn ErrorMessage : ", JsonConvert.SerializeObject(ModelReturn.ErrorMessage));
                    data.Add("ModelReturn amountCharged : ", JsonConvert.SerializeObject(ModelReturn.amountCharged));
                    data.Add("ModelReturn currencyCode : ", JsonConvert.SerializeObject(ModelReturn.currencyCode));
                    _cloudLogService.LogError(_exception, data);

                }
                if (ModelReturn.operationStatusCode != 0)
                {

                    Exception _exception = new Exception("ResendConfirmationPin operationStatusCode != 0");
                    Dictionary<string, string> data = new Dictionary<string, string>();
                    var jsonResponse = await response.Content.ReadAsStringAsync();
                    // Reads ErrorMessage from the raw body by parsing it again as
                    // BaseTPayResponse, separately from the ErrorMessage already held by
                    // ModelReturn.
                    var DesError = JsonConvert.DeserializeObject<BaseTPayResponse>(jsonResponse);
                    data.Add("Response statusCode", ModelReturn.operationStatusCode.ToString());
                    data.Add("Response string", jsonResponse);
                    data.Add("User Id : ", _settingsService.UserIdSetting);
                    data.Add("User Name : ", _settingsService.UserNameSetting);
                    data.Add("model Request signature : ", JsonConvert.SerializeObject(model.signature));
                    data.Add("model Request language : ", JsonConvert.SerializeObject(model.language));
                    data.Add("model Request transactionId : ", JsonConvert.SerializeObject(model.transactionId));
                    data.Add("ModelReturn operationStatusCode : ", JsonConvert.SerializeObject(ModelReturn.operationStatusCode));
                    data.Add("ModelReturn ErrorMessage : ", JsonConvert.SerializeObject(ModelReturn.ErrorMessage));
                    data.Add("ModelReturn amountCharged : ", JsonConvert.SerializeObject(ModelReturn.amountCharged));
                    data.Add("ModelReturn currencyCode : ", JsonConvert.SerializeObject(ModelReturn.currencyCode));
                    data.Add("Response string after Des ", DesError.ErrorMessage);
                    _cloudLogService.LogError(_exception, data);

                }


                // Runs in addition to the != 0 block whenever the code is 51.
                if (ModelReturn.operationStatusCode == 51)
                {

                    Exception _exception = new Exception("ResendConfirmationPin operationStatusCode == 51");
                    Dictionary<string, string> data = new Dictionary<string, string>();
                    var jsonResponse = await response.Content.ReadAsStringAsync();
                    var DesError = JsonConvert.DeserializeObject<BaseTPayResponse>(jsonResponse);
                    data.Add("Response statusCode", ModelReturn.operationStatusCode.ToString());
                    data.Add("Response string", jsonResponse);
                    data.Add("User Id : ", _settingsService.UserIdSetting);
                    data.Add("User Name : ", _settingsService.UserNameSetting);
                    data.Add("model Request signature : ", JsonConvert.SerializeObject(model.signature));
                    data.Add("model Request language : ", JsonConvert.SerializeObject(model.language));
                    data.Add("model Request transactionId : ", JsonConvert.SerializeObject(model.transactionId));
                    data.Add("ModelReturn operationStatusCode : ", JsonConvert.SerializeObject(ModelReturn.operationStatusCode));
                    data.Add("ModelReturn ErrorMessage : ", JsonConvert.SerializeObject(ModelReturn.ErrorMessage));
                    data.Add("ModelReturn amountCharged : ", JsonConvert.SerializeObject(ModelReturn.amountCharged));
                    data.Add("ModelReturn currencyCode : ", JsonConvert.SerializeObject(ModelReturn.currencyCode));
                    data.Add("Response string after Des ", DesError.ErrorMessage);
                    _cloudLogService.LogError(_exception, data);
                }
            }


            // The caller gets the same object kinds as from ConfirmPayment.
            return ModelReturn;
        }


        /// <summary>
        /// Wraps the Refit call in RemoteRequestAsync and registers the task under its Id in the
        /// inherited runningTasks collection before awaiting it. The caller's token is what reaches
        /// the HTTP request.
        /// </summary>
        private async Task<HttpResponseMessage> OneTimePaymentDCB(OneTimePaymentDCBDTO model, CancellationToken cancellationToken)
        {
            CancellationTokenSource cts = new CancellationTokenSource();

            // Calling the Refit method starts the request, and that request is what
            // RemoteRequestAsync receives. The value 3 is passed on to RemoteRequestAsync
            // unchanged.
            var billingTask = RemoteRequestAsync<HttpResponseMessage>(authApi.GetApi(Priority.UserInitiated).InitializePremiumDirectPaymentTransaction(model, cancellationToken), 3);
            // Registration uses the task's Id as the key, and happens after the request has
            // already been started.
            runningTasks.Add(billingTask.Id, cts);
            return await billingTask;
        }
        /// <summary>
        /// Identical to the DCB helper except for the model type; both helpers hit
        /// InitializePremiumDirectPaymentTransaction.
        /// </summary>
        private async Task<HttpResponseMessage> OneTimePaymentWallet(OneTimePaymentWalletDTO model, CancellationToken cancellationToken)
        {
            CancellationTokenSource cts = new CancellationTokenSource();

            // The wallet model goes to the same Refit method as the DCB model, so that method must
            // accept both DTO types.
            var billingTask = RemoteRequestAsync<HttpResponseMessage>(authApi.GetApi(Priority.UserInitiated).InitializePremiumDirectPaymentTransaction(model, cancellationToken), 3);
            runningTasks.Add(billingTask.Id, cts);
            return await billingTask;
        }
        /// <summary>
        /// Sends the signed confirmation model to ConfirmDirectPaymentTransaction, using the same
        /// wrapping and registration steps as the payment helpers.
        /// </summary>
        private async Task<HttpResponseMessage> ConfirmPaymentService(ConfirmPaymentRequest model, CancellationToken cancellationToken)
        {
            CancellationTokenSource cts = new CancellationTokenSource();

            var billingTask = RemoteRequestAsync<HttpResponseMessage>(authApi.GetApi(Priority.UserInitiated).ConfirmDirectPaymentTransaction(model, cancellationToken), 3);
            runningTasks.Add(billingTask.Id, cts);
            return await billingTask;
        }
        /// <summary>
        /// Sends the signed resend request to the ResendVerificationPin endpoint, with the same
        /// wrapping and task registration.
        /// </summary>
        private async Task<HttpResponseMessage> ResendConfirmationPinService(ResendVerificationPin model, CancellationToken cancellationToken)
        {
            CancellationTokenSource cts = new CancellationTokenSource();

            var billingTask = RemoteRequestAsync<HttpResponseMessage>(authApi.GetApi(Priority.UserInitiated).ResendVerificationPin(model, cancellationToken), 3);
            runningTasks.Add(billingTask.Id, cts);
            return await billingTask;
        }
        /// <summary>
        /// Builds the signature value for every request here: an HMAC-SHA256 of the message, keyed
        /// with the private key, returned as the public key, a colon and the lowercase hex digest.
        /// </summary>
        private string CalculateDigest(string publicKey, string privateKey, string message)
        {
            var encoding = new UTF8Encoding();
            // Both the key and the message are turned into bytes with UTF-8, so any non-ASCII
            // character in either one changes the digest.
            var hmacsha256 = new HMACSHA256(encoding.GetBytes(privateKey));

            // Each of the 32 hash bytes becomes exactly two lowercase hex characters, so the
            // digest is always 64 characters long. For example, byte 10 becomes "0a" and byte 255
            // becomes "ff".
            string hex = string.Join(string.Empty,
                        hmacsha256.ComputeHash(encoding.GetBytes(message))
                            .Select(b => b.ToString("x2")));


            // The public key is prepended in plain text, and a colon separates it from the digest.
            return $"{publicKey}:{hex}";
        }
    }
}
