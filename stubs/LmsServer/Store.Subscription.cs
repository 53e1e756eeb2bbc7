// Replacement server for the app's ASMX web service: subscriptions.
// Real work: the offers per grade, mobile operators, promo codes, payments with their PINs, and who
// is subscribed to what. Billing is a stand-in that answers unpaid: a payment is paid only after a
// test's own call to MarkPaid.
using System;
using System.Collections.Generic;
using System.Linq;

namespace LmsServer
{
    /// <summary>
    /// A subscription product (the app's ProductOffer). Grade 0 is offered in every grade;
    /// PromoOnly products are offered only through a promo code.
    /// </summary>
    public class Product
    {
        public string ProductID { get; set; }
        public string ProductName { get; set; }
        public string ProductStatement { get; set; }
        public double ProductPrice { get; set; }
        public int Grade { get; set; }
        public string Organization { get; set; } = "EvvoTix";
        public bool PromoOnly { get; set; }
    }

    /// <summary>
    /// A mobile operator for carrier billing; its code is MCC followed by MNC, and Prefix is how
    /// its numbers begin (010, 011…).
    /// </summary>
    public class MobileOperator
    {
        public string MCC { get; set; }
        public string MNC { get; set; }
        public string Brand { get; set; }
        public bool Active { get; set; }
        public string Prefix { get; set; }

        public string Code => MCC + MNC;
    }

    /// <summary>A promo code and the products it offers instead of the normal ones.</summary>
    public class PromoCode
    {
        public string Code { get; set; }
        public int OfferId { get; set; }
        public bool Active { get; set; } = true;
        public List<string> ProductIDs { get; set; } = new List<string>();
    }

    /// <summary>Which payment ways the offers page switches on, and how long a PIN lasts.</summary>
    public class BillingSettings
    {
        public bool TPayEnabled { get; set; } = true;
        public bool FawryEnabled { get; set; } = true;
        public int PinMinutes { get; set; } = 10;
    }

    /// <summary>
    /// One payment: a carrier-billing transaction (Channel "TPay", confirmed by its PIN) or a Fawry
    /// order (Channel "Fawry", Id is its merchant reference). Paid is set only by MarkPaid.
    /// </summary>
    public class Payment
    {
        public string Id { get; set; }
        public string Channel { get; set; }
        public string UserId { get; set; }
        public string ProductID { get; set; }
        public int Grade { get; set; }
        public double Price { get; set; }
        public string Msisdn { get; set; }
        public string OperatorCode { get; set; }
        public string Pin { get; set; }
        public DateTime PinSentAt { get; set; }
        public bool Paid { get; set; }
        public bool Completed { get; set; }
    }

    /// <summary>A user's subscription to a grade's subjects, made by a completed payment.</summary>
    public class Subscription
    {
        public string UserId { get; set; }
        public int Grade { get; set; }
        public string ProductID { get; set; }
        public string PaymentId { get; set; }
        public DateTime Since { get; set; }
    }

    public partial class LmsStore
    {
        public List<Product> Products { get; set; } = new List<Product>();
        public List<MobileOperator> MobileOperators { get; set; } = new List<MobileOperator>();
        public List<PromoCode> PromoCodes { get; set; } = new List<PromoCode>();
        public BillingSettings Billing { get; set; } = new BillingSettings();
        public List<Payment> Payments { get; set; } = new List<Payment>();
        public List<Subscription> Subscriptions { get; set; } = new List<Subscription>();

        private readonly Random _pins = new Random();

        /// <summary>
        /// True when the user has a subscription for the grade of this subject (what opens its
        /// premium learning objects).
        /// </summary>
        public bool IsSubscribed(string userId, string subjectId)
        {
            Subject subject = FindSubject(subjectId);
            return subject != null && IsSubscribedToGrade(userId, subject.Grade);
        }

        public bool IsSubscribedToGrade(string userId, int grade)
        {
            return Subscriptions.Any(s => string.Equals(s.UserId, userId, StringComparison.OrdinalIgnoreCase) && s.Grade == grade);
        }

        /// <summary>The products a grade is offered (without a promo code), or a promo code's.</summary>
        public List<Product> OffersFor(int grade, string organization, PromoCode promo = null)
        {
            return Products
                .Where(p => p.Grade == 0 || p.Grade == grade)
                .Where(p => string.Equals(p.Organization, organization, StringComparison.OrdinalIgnoreCase))
                .Where(p => promo == null ? !p.PromoOnly : promo.ProductIDs.Contains(p.ProductID))
                .ToList();
        }

        public PromoCode FindPromoCode(string code)
        {
            return PromoCodes.FirstOrDefault(p => p.Active && string.Equals(p.Code, code?.Trim(), StringComparison.OrdinalIgnoreCase));
        }

        public Payment FindPayment(string id)
        {
            return Payments.FirstOrDefault(p => p.Id == id);
        }

        /// <summary>A new four-digit PIN for the payment, as the carrier would send it by SMS.</summary>
        public string NewPin(Payment payment)
        {
            payment.Pin = _pins.Next(0, 10000).ToString("0000");
            payment.PinSentAt = DateTime.UtcNow;
            return payment.Pin;
        }

        /// <summary>
        /// The payment succeeded at the carrier or at Fawry. For tests only: nothing in the server,
        /// its settings or its seed calls it. A Fawry order subscribes at once (Fawry reports the
        /// payment itself); a carrier payment waits for its PIN. False when there is no such open
        /// payment.
        /// </summary>
        public bool MarkPaid(string paymentId)
        {
            // The dispatcher runs each operation under the same lock.
            lock (this)
            {
                Payment payment = FindPayment(paymentId);
                if (payment == null || payment.Completed)
                {
                    return false;
                }
                payment.Paid = true;
                if (payment.Channel == "Fawry")
                {
                    Activate(payment);
                }
                return true;
            }
        }

        /// <summary>A paid answer: the user is subscribed to the payment's grade.</summary>
        public void Activate(Payment payment)
        {
            payment.Completed = true;
            Subscriptions.Add(new Subscription
            {
                UserId = payment.UserId,
                Grade = payment.Grade,
                ProductID = payment.ProductID,
                PaymentId = payment.Id,
                Since = DateTime.UtcNow
            });
            User user = FindUser(payment.UserId);
            if (user != null)
            {
                user.Subscribed = true;
            }
        }
    }
}
