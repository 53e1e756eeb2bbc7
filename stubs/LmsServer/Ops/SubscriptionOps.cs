// Replacement server for the app's ASMX web service: subscription offers, promo codes, carrier
// billing (TPay through the LMS) and Fawry orders. Real work on the store; billing itself is a
// stand-in that answers unpaid unless a test has marked the payment paid (LmsStore.MarkPaid).
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace LmsServer.Ops
{
    [LmsOps]
    public static class SubscriptionOps
    {
        private const int AlreadySubscribed = 10043;
        private const int InvalidPromo = 10050;

        // TPay operationStatusCode values the app reads.
        private const int PinSent = 10;
        private const int Success = 0;
        private const int WrongPin = 11;
        private const int PinExpired = 16;
        private const int NotSuccess = 51;

        /// <summary>
        /// SubscriptionOfferDTO: the grade's products, the operators and the payment switches;
        /// 10043 when the user is already subscribed to that grade.
        /// </summary>
        public static object LMS_GetProductOffer(LmsRequest request)
        {
            LmsStore store = request.Store;
            User user = RequireUser(request, "UserId");
            int grade = RequireGrade(request);
            string organization = Organization(request);
            if (store.IsSubscribedToGrade(user.UserId, grade))
            {
                return Offers(store, LmsError.Of(AlreadySubscribed, "already subscribed"), null);
            }
            return Offers(store, LmsError.Ok(), store.OffersFor(grade, organization).Select(p => Offer(p, 0)));
        }

        /// <summary>
        /// SubscriptionOfferDTO with the promo code's discounted products in place of the normal
        /// ones; 10050 for a code that is unknown, switched off or has nothing for this grade.
        /// </summary>
        public static object LMS_GetProductOfferWithPromo(LmsRequest request)
        {
            LmsStore store = request.Store;
            User user = RequireUser(request, "UserId");
            int grade = RequireGrade(request);
            if (store.IsSubscribedToGrade(user.UserId, grade))
            {
                return Offers(store, LmsError.Of(AlreadySubscribed, "already subscribed"), null);
            }
            PromoCode promo = store.FindPromoCode(request.Str("PromoCode"));
            var products = promo == null ? null : store.OffersFor(grade, Organization(request), promo);
            if (products == null || products.Count == 0)
            {
                LmsHost.Log("promo code \"" + request.Str("PromoCode") + "\" is not valid -> 10050");
                return Offers(store, LmsError.Of(InvalidPromo, "invalid promo code"), null);
            }
            return Offers(store, LmsError.Ok(), products.Select(p => Offer(p, promo.OfferId)));
        }

        /// <summary>
        /// LMS_OneTimePaymentDCBDTO: starts a carrier-billing payment for the user named at the end
        /// of orderInfo and "sends" its PIN (to the server log). Status 10 asks the app for the PIN;
        /// 51 with a message refuses the request.
        /// </summary>
        public static object TPayOneTimePaymentTransactionDCB(LmsRequest request)
        {
            LmsStore store = request.Store;
            string msisdn = request.Str("msisdn") ?? "";
            string orderInfo = request.Str("orderInfo") ?? "";
            User user = store.FindUser(orderInfo.Substring(orderInfo.LastIndexOf(':') + 1));
            double.TryParse(request.Str("productPrice"), NumberStyles.Float, CultureInfo.InvariantCulture, out double price);
            Product product = store.Products.FirstOrDefault(p => p.ProductName == request.Str("productName") && Math.Abs(p.ProductPrice - price) < 0.001);
            MobileOperator mobileOperator = store.MobileOperators.FirstOrDefault(o => o.Active && o.Code == request.Str("operatorCode"));

            string refusal = null;
            if (!store.Billing.TPayEnabled)
            {
                refusal = "carrier billing is switched off";
            }
            else if (user == null)
            {
                refusal = "unknown user in orderInfo";
            }
            else if (product == null)
            {
                refusal = "unknown product or price";
            }
            else if (!Regex.IsMatch(msisdn, @"^201\d{9}$"))
            {
                refusal = "not a mobile number";
            }
            else if (mobileOperator == null)
            {
                refusal = "operator not supported";
            }
            else if (!msisdn.Substring(1).StartsWith(mobileOperator.Prefix, StringComparison.Ordinal))
            {
                refusal = "the number is not on " + mobileOperator.Brand;
            }
            else if (product.Grade != 0 && store.IsSubscribedToGrade(user.UserId, product.Grade))
            {
                refusal = "already subscribed";
            }
            if (refusal != null)
            {
                LmsHost.Log("TPay payment refused: " + refusal);
                return new { Error = LmsError.Ok(), OneTimePaymen = new { operationStatusCode = NotSuccess, transactionId = "", msisdn, verificationMethod = "", errorMessage = refusal } };
            }

            var payment = new Payment
            {
                Id = "TP" + (store.Payments.Count + 1).ToString("000000", CultureInfo.InvariantCulture),
                Channel = "TPay",
                UserId = user.UserId,
                ProductID = product.ProductID,
                Grade = product.Grade,
                Price = product.ProductPrice,
                Msisdn = msisdn,
                OperatorCode = mobileOperator.Code
            };
            store.Payments.Add(payment);
            string pin = store.NewPin(payment);
            LmsHost.Log("TPay PIN " + pin + " sent to " + msisdn + " for transaction " + payment.Id);
            return new { Error = LmsError.Ok(), OneTimePaymen = new { operationStatusCode = PinSent, transactionId = payment.Id, msisdn, verificationMethod = "PIN", errorMessage = "" } };
        }

        /// <summary>
        /// LMS_ConfirmPaymentDTO: checks the PIN of the user's transaction. A right PIN of a payment
        /// nobody paid answers 51 (insufficient balance) and the payment stays open; a paid one
        /// answers 0 and subscribes the user to the grade.
        /// </summary>
        public static object TPayConfirmPaymentDCB(LmsRequest request)
        {
            LmsStore store = request.Store;
            Payment payment = OpenPayment(request);
            if (payment == null)
            {
                return Confirmation(NotSuccess, "unknown transaction");
            }
            if (payment.Pin != request.Str("PinCode")?.Trim())
            {
                return Confirmation(WrongPin, "wrong PIN");
            }
            if (DateTime.UtcNow - payment.PinSentAt > TimeSpan.FromMinutes(store.Billing.PinMinutes))
            {
                return Confirmation(PinExpired, "PIN expired");
            }
            if (!payment.Paid)
            {
                LmsHost.Log("TPay transaction " + payment.Id + " not paid: insufficient balance");
                return Confirmation(NotSuccess, "insufficient balance");
            }
            if (payment.Grade == 0)
            {
                payment.Grade = request.Int("Grade");
            }
            store.Activate(payment);
            LmsHost.Log("TPay transaction " + payment.Id + " paid: " + payment.UserId + " subscribed to grade " + payment.Grade);
            return new
            {
                Error = LmsError.Ok(),
                ConfirmPayment = new { operationStatusCode = Success, errorMessage = "", amountCharged = (int)Math.Round(payment.Price), currencyCode = "EGP" }
            };
        }

        /// <summary>LMS_ResendPinCodeDTO: a new PIN for the user's open transaction (0), else 51.</summary>
        public static object TPayResendPinCodeDCB(LmsRequest request)
        {
            LmsStore store = request.Store;
            Payment payment = OpenPayment(request);
            if (payment == null)
            {
                return new { Error = LmsError.Ok(), Resend = new { operationStatusCode = NotSuccess, errorMessage = "unknown transaction" } };
            }
            string pin = store.NewPin(payment);
            LmsHost.Log("TPay PIN " + pin + " sent again to " + payment.Msisdn + " for transaction " + payment.Id);
            return new { Error = LmsError.Ok(), Resend = new { operationStatusCode = Success, errorMessage = "" } };
        }

        /// <summary>
        /// FawryIntializeDTO: an open Fawry order and its merchant reference number. The order is
        /// paid only when Fawry reports it (here: a test's MarkPaid).
        /// </summary>
        public static object LMS_FawryeInitialization(LmsRequest request)
        {
            LmsStore store = request.Store;
            User user = RequireUser(request, "UserId");
            int grade = RequireGrade(request);
            string mobile = request.Str("MobileNumber") ?? "";
            Product product = store.Products.FirstOrDefault(p => p.ProductID == request.Str("ProductID") && (p.Grade == 0 || p.Grade == grade));
            if (!store.Billing.FawryEnabled)
            {
                return new { RefNum = "", Error = LmsError.Of(10017, "Fawry is switched off") };
            }
            if (product == null)
            {
                throw new LmsBadParameterException("ProductID");
            }
            if (!Regex.IsMatch(mobile, @"^01\d{9}$"))
            {
                return new { RefNum = "", Error = LmsError.Of(10005, "not a mobile number") };
            }
            if (store.IsSubscribedToGrade(user.UserId, grade))
            {
                return new { RefNum = "", Error = LmsError.Of(AlreadySubscribed, "already subscribed") };
            }
            var payment = new Payment
            {
                Id = (900000001 + store.Payments.Count).ToString(CultureInfo.InvariantCulture),
                Channel = "Fawry",
                UserId = user.UserId,
                ProductID = product.ProductID,
                Grade = grade,
                Price = product.ProductPrice,
                Msisdn = mobile
            };
            store.Payments.Add(payment);
            LmsHost.Log("Fawry order " + payment.Id + " opened for " + user.Email + " (unpaid)");
            return new { RefNum = payment.Id, Error = LmsError.Ok() };
        }

        /// <summary>The open transaction of this id, user and product; null for any other.</summary>
        private static Payment OpenPayment(LmsRequest request)
        {
            Payment payment = request.Store.FindPayment(request.Str("TransactionId"));
            bool matches = payment != null && payment.Channel == "TPay" && !payment.Completed
                && string.Equals(payment.UserId, request.Str("UserId"), StringComparison.OrdinalIgnoreCase)
                && payment.ProductID == request.Str("ProductID");
            return matches ? payment : null;
        }

        private static object Confirmation(int status, string message)
        {
            return new { Error = LmsError.Ok(), ConfirmPayment = new { operationStatusCode = status, errorMessage = message, amountCharged = 0, currencyCode = "" } };
        }

        private static object Offers(LmsStore store, LmsError error, System.Collections.Generic.IEnumerable<object> products)
        {
            return new
            {
                MobileOperatorList = store.MobileOperators.Select(o => new { o.MCC, o.MNC, o.Brand, o.Active }).ToList(),
                lstProduct = (products ?? Enumerable.Empty<object>()).ToList(),
                store.Billing.FawryEnabled,
                store.Billing.TPayEnabled,
                Error = error
            };
        }

        private static object Offer(Product product, int offerId)
        {
            return new { product.ProductID, product.ProductName, product.ProductStatement, OfferId = offerId, product.ProductPrice };
        }

        private static User RequireUser(LmsRequest request, string key)
        {
            User user = request.Store.FindUser(request.RequireStr(key));
            if (user == null)
            {
                throw new LmsBadParameterException(key);
            }
            return user;
        }

        private static int RequireGrade(LmsRequest request)
        {
            int grade = request.Int("Grade");
            if (request.Store.FindGrade(grade) == null)
            {
                throw new LmsBadParameterException("Grade");
            }
            return grade;
        }

        private static string Organization(LmsRequest request)
        {
            string organization = request.Str("ProductOrganization");
            return string.IsNullOrEmpty(organization) ? "EvvoTix" : organization;
        }
    }
}
