// Replacement server for the app's ASMX web service: the Joy School (Selah) account of a student
// (the Learning area). Real work: the accounts are kept in the store; the subscription is the
// user's JoySubscriber flag, which billing (unpaid here) would set.
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace LmsServer.Ops
{
    [LmsOps]
    public static class JoySchoolOps
    {
        private static readonly Regex EmailPattern = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$");

        /// <summary>JoySchoolSubscribtionDTO: Error 0 when the user has the Joy School product, else 10017.</summary>
        public static object LMS_CheckJoyUserSubscription(LmsRequest r)
        {
            var user = r.Store.FindUser(r.RequireStr("UserId")) ?? throw new LmsBadParameterException("UserId");
            return new { Error = user.JoySubscriber ? LmsError.Ok() : LmsError.Of(10017, "not subscribed to Joy School") };
        }

        /// <summary>
        /// GlobalError: makes the account. Every field is needed (10002) and the e-mail must look like
        /// one; one account per user (10003) and per e-mail (10015).
        /// </summary>
        public static object LMS_CreateSelahJoyAccount(LmsRequest r)
        {
            var store = r.Store;
            var user = store.FindUser(r.RequireStr("UserId")) ?? throw new LmsBadParameterException("UserId");
            string email = r.RequireStr("Email").Trim();
            string password = r.RequireStr("Password");
            string parentName = r.RequireStr("ParentName").Trim();
            if (!EmailPattern.IsMatch(email))
            {
                return Global(10002, "bad e-mail");
            }
            if (Find(store, user.UserId) != null)
            {
                return Global(10003, "the account exists");
            }
            if (store.JoyAccounts.Any(a => string.Equals(a.Email, email, StringComparison.OrdinalIgnoreCase)))
            {
                return Global(10015, "the e-mail has an account");
            }
            store.JoyAccounts.Add(new JoyAccount { UserId = user.UserId, Email = email, Password = password, ParentName = parentName, Created = DateTime.Now });
            LmsHost.Log("Joy School account for " + user.UserId + ": " + email);
            return Global(0, "");
        }

        /// <summary>JoySchoolCheckSubscribedDTO: Error 0 when the user has an account, else 10017.</summary>
        public static object LMS_CheckSelahJoyAccount(LmsRequest r)
        {
            var account = Find(r.Store, r.RequireStr("UserId"));
            return new { Error = account != null ? LmsError.Ok() : LmsError.Of(10017, "no Joy School account") };
        }

        /// <summary>JoySchoolAccountDTO: the user's account, or 10017.</summary>
        public static object LMS_GetSelahJoyAccount(LmsRequest r)
        {
            var account = Find(r.Store, r.RequireStr("UserId"));
            if (account == null)
            {
                return new { Error = LmsError.Of(10017, "no Joy School account") };
            }
            return new { account.UserId, account.Email, account.Password, account.ParentName, Error = LmsError.Ok() };
        }

        private static JoyAccount Find(LmsStore store, string userId)
        {
            return store.JoyAccounts.FirstOrDefault(a => string.Equals(a.UserId, userId, StringComparison.OrdinalIgnoreCase));
        }

        private static object Global(int code, string message)
        {
            return new { Description = "", Comment = "", ErrorCode = code, ErrorMessage = message };
        }
    }
}
