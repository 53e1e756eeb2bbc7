// Replacement server for the app's ASMX web service: the account area's data (avatars,
// governorates, one-time codes, notifications, invitations, parent-child links, support messages).
// Real work: the operations in Ops/AccountOps.cs read and change these lists.
using System;
using System.Collections.Generic;
using System.Linq;

namespace LmsServer
{
    /// <summary>An avatar picture; UserType is the role id (as text) it is offered to.</summary>
    public class Avatar
    {
        public int Id { get; set; }
        public string UserType { get; set; }
        public string img { get; set; }
    }

    public class Governorate
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// A one-time code the server "sent": Purpose "sms" (mobile verification), "email" (the
    /// e-mail verification link) or "reset" (forgotten password). Only the latest of a purpose counts.
    /// </summary>
    public class AccountCode
    {
        public string UserId { get; set; }
        public string Purpose { get; set; }
        public string Code { get; set; }
        public DateTime Sent { get; set; }
    }

    /// <summary>The fields of the app's Notification item.</summary>
    public class Notification
    {
        public int Id { get; set; }
        public string NotificationTitle { get; set; }
        public string NotificationBody { get; set; }
        public int NotificationType { get; set; }
        public string Actor { get; set; }
        public string Notifier { get; set; }
        public string UserType { get; set; }
        public bool IsNew { get; set; } = true;
        public bool Seen { get; set; }
        public DateTime CreationDate { get; set; }
        public string AvatarImage { get; set; }
    }

    /// <summary>
    /// An invitation waiting for ReciverId: Type 1 a parent (SenderId) asks to follow a student,
    /// Type 2 a student (SenderId) asks to join ClassId. Status 0 pending, 1 accepted, 2 rejected.
    /// </summary>
    public class Invitation
    {
        public int InvitationId { get; set; }
        public int Type { get; set; }
        public string SenderId { get; set; }
        public string ReciverId { get; set; }
        public string ClassId { get; set; }
        public int Status { get; set; }
        public DateTime CreationDate { get; set; }
    }

    /// <summary>A parent follows a student (linked when the student accepts the invitation).</summary>
    public class ParentKid
    {
        public string ParentId { get; set; }
        public string KidId { get; set; }
    }

    /// <summary>A question sent with "Ask Evvotix".</summary>
    public class SupportMessage
    {
        public string UserId { get; set; }
        public string Title { get; set; }
        public string Grade { get; set; }
        public string Subject { get; set; }
        public string Message { get; set; }
        public string StudentName { get; set; }
        public DateTime Sent { get; set; }
    }

    public partial class LmsStore
    {
        /// <summary>Codes a user may ask for again in one day (LMS_ResendSMS).</summary>
        public const int DailySmsLimit = 5;

        public List<Avatar> Avatars { get; set; } = new List<Avatar>();
        public List<Governorate> Governorates { get; set; } = new List<Governorate>();
        public List<AccountCode> AccountCodes { get; set; } = new List<AccountCode>();
        public List<Notification> Notifications { get; set; } = new List<Notification>();
        public List<Invitation> Invitations { get; set; } = new List<Invitation>();
        public List<ParentKid> ParentKids { get; set; } = new List<ParentKid>();
        public List<SupportMessage> SupportMessages { get; set; } = new List<SupportMessage>();

        private readonly Random _codes = new Random();

        public User FindUserByEmail(string email)
        {
            return string.IsNullOrWhiteSpace(email) ? null
                : Users.FirstOrDefault(u => string.Equals(u.Email, email.Trim(), StringComparison.OrdinalIgnoreCase));
        }

        public User FindUserByMobile(string mobile)
        {
            return string.IsNullOrWhiteSpace(mobile) ? null
                : Users.FirstOrDefault(u => u.MobileNumber == mobile.Trim());
        }

        /// <summary>
        /// Makes a new code of the purpose for the user and "sends" it: the server log shows it.
        /// </summary>
        public AccountCode SendCode(User user, string purpose)
        {
            var code = new AccountCode
            {
                UserId = user.UserId,
                Purpose = purpose,
                Code = purpose == "email" ? Guid.NewGuid().ToString("N") : _codes.Next(1000, 10000).ToString(),
                Sent = DateTime.Now
            };
            AccountCodes.Add(code);
            switch (purpose)
            {
                case "sms":
                    LmsHost.Log($"SMS to {user.MobileNumber}: your Evvotix verification code is {code.Code}");
                    break;
                case "email":
                    LmsHost.Log($"e-mail to {user.Email}: confirm your account at /LMS.asmx/LMS_ConfirmEmail?UserId={user.UserId}&Token={code.Code}");
                    break;
                default:
                    string to = string.IsNullOrEmpty(user.Email) ? "SMS to " + user.MobileNumber : "e-mail to " + user.Email;
                    LmsHost.Log($"{to}: your Evvotix password reset code is {code.Code}");
                    break;
            }
            return code;
        }

        /// <summary>
        /// True when the code is the latest one of the purpose for the user; it is used up then.
        /// </summary>
        public bool UseCode(User user, string purpose, string code)
        {
            var latest = AccountCodes.LastOrDefault(c => c.UserId == user.UserId && c.Purpose == purpose);
            if (latest == null || string.IsNullOrEmpty(code) || latest.Code != code.Trim())
            {
                return false;
            }
            AccountCodes.RemoveAll(c => c.UserId == user.UserId && c.Purpose == purpose);
            return true;
        }

        public int CodesSentToday(User user, string purpose)
        {
            return AccountCodes.Count(c => c.UserId == user.UserId && c.Purpose == purpose && c.Sent.Date == DateTime.Today);
        }

        /// <summary>Adds a notification for the user (what the real service would also push).</summary>
        public Notification Notify(User to, User actor, string title, string body, int type)
        {
            var notification = new Notification
            {
                Id = Notifications.Count == 0 ? 1 : Notifications.Max(n => n.Id) + 1,
                NotificationTitle = title,
                NotificationBody = body,
                NotificationType = type,
                Actor = actor?.UserId,
                Notifier = to.UserId,
                UserType = to.UserRole.ToString(),
                CreationDate = DateTime.Now,
                AvatarImage = actor?.AvatarImage
            };
            Notifications.Add(notification);
            LmsHost.Log($"push to {to.UserId}: {title}");
            return notification;
        }

        /// <summary>
        /// A new pending invitation; the caller checks first that none is pending (error 10016).
        /// </summary>
        public Invitation AddInvitation(int type, string senderId, string reciverId, string classId = null)
        {
            var invitation = new Invitation
            {
                InvitationId = Invitations.Count == 0 ? 1 : Invitations.Max(i => i.InvitationId) + 1,
                Type = type,
                SenderId = senderId,
                ReciverId = reciverId,
                ClassId = classId,
                CreationDate = DateTime.Now
            };
            Invitations.Add(invitation);
            return invitation;
        }

        public bool IsParentOf(string parentId, string kidId)
        {
            return ParentKids.Any(p => p.ParentId == parentId && p.KidId == kidId);
        }

        /// <summary>
        /// The classes area adds the student to the class of an accepted join request here; it
        /// sets joined when it did.
        /// </summary>
        partial void JoinClass(string studentId, string classId, ref bool joined);

        /// <summary>The classes area names the class of a join request here.</summary>
        partial void NameClass(string classId, ref string name);

        public string ClassName(string classId)
        {
            string name = classId;
            NameClass(classId, ref name);
            return name;
        }

        public bool AddClassMember(string studentId, string classId)
        {
            bool joined = false;
            JoinClass(studentId, classId, ref joined);
            return joined;
        }
    }
}
