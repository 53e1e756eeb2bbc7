// Replacement server for the app's ASMX web service: sign-in, sign-up, verification, passwords,
// the profile, social links, notifications, invitations, log out and support questions.
// Real work: every operation checks and changes the store; codes are "sent" to the server log.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace LmsServer.Ops
{
    [LmsOps]
    public static class AccountOps
    {
        private const string WrongLogin = "البريد الإلكتروني أو رقم الموبايل أو كلمة المرور غير صحيحة";
        private const string UnknownUser = "المستخدم غير موجود";

        /// <summary>{ErrorCode, ErrorMessage, UserProfile}: LoginDTO and UserDTO both read it.</summary>
        private static object Profile(User user) => new { ErrorCode = 0, ErrorMessage = "", UserProfile = user };

        private static object Fail(int code, string message) => new { ErrorCode = code, ErrorMessage = message };

        private static object Ok() => Fail(0, "");

        private static User RequireUser(LmsRequest r, string key = "UserId")
        {
            return r.Store.FindUser(r.RequireStr(key));
        }

        // ------------------------------------------------------------------ sign in, sign up

        /// <summary>
        /// By e-mail or mobile with the password hash, or by a Facebook, Google or Office id. The
        /// form fields are Email, MobileNumber, PasswordHash, FacebookId, GoogleId, OfficeId; the
        /// GET form names them userIdOrEmail, passwordHash, facebookId, googleId.
        /// </summary>
        public static object LMS_LoginUser(LmsRequest r)
        {
            LmsStore store = r.Store;
            string email = r.Str("Email") ?? r.Str("userIdOrEmail");
            string mobile = r.Str("MobileNumber");
            string facebookId = r.Str("FacebookId");
            string googleId = r.Str("GoogleId");
            string officeId = r.Str("OfficeId");

            User user = null;
            if (!string.IsNullOrEmpty(facebookId))
            {
                user = store.Users.FirstOrDefault(u => u.FacebookId == facebookId);
            }
            else if (!string.IsNullOrEmpty(googleId))
            {
                user = store.Users.FirstOrDefault(u => u.GoogleId == googleId);
            }
            else if (!string.IsNullOrEmpty(officeId))
            {
                user = store.Users.FirstOrDefault(u => u.OfficeId == officeId);
            }
            else
            {
                if (string.IsNullOrEmpty(email) && string.IsNullOrEmpty(mobile))
                {
                    return Fail(10002, "من فضلك قم بإدخال البريد الإلكتروني أو رقم موبايل");
                }
                user = !string.IsNullOrEmpty(email) ? store.FindUserByEmail(email) ?? store.FindUser(email) : store.FindUserByMobile(mobile);
                string hash = r.Str("PasswordHash");
                if (user != null && (string.IsNullOrEmpty(hash) || user.PasswordHash != hash))
                {
                    LmsHost.Log("login: wrong password for " + user.UserId);
                    return Fail(10006, WrongLogin);
                }
            }
            if (user == null)
            {
                return !string.IsNullOrEmpty(mobile) && string.IsNullOrEmpty(email)
                    ? Fail(10005, WrongLogin)
                    : Fail(10009, WrongLogin);
            }
            return Profile(user);
        }

        /// <summary>
        /// A new account. The e-mail, mobile and social ids must be free; a student needs a known
        /// grade. The new account is unconfirmed: a code goes to its mobile, a link to its e-mail.
        /// </summary>
        public static object LMS_RegisterUser(LmsRequest r)
        {
            LmsStore store = r.Store;
            string fullName = r.Str("fullName")?.Trim();
            string email = r.Str("email")?.Trim() ?? "";
            string mobile = r.Str("mobileNumber")?.Trim() ?? "";
            string facebookId = r.Str("facebookId") ?? "";
            string googleId = r.Str("googleId") ?? "";
            string officeId = r.Str("OfficeId") ?? "";
            string hash = r.Str("passwordHash") ?? "";
            int role = r.Int("userRole");
            int grade = r.Int("studingYear");
            bool social = facebookId != "" || googleId != "" || officeId != "";

            if (string.IsNullOrEmpty(fullName) || (email == "" && mobile == "" && !social) || (hash == "" && !social)
                || role < 1 || role > 3)
            {
                return Fail(10002, "معلمة مفقودة أو غير صالحة");
            }
            if (role == 1 && store.FindGrade(grade) == null)
            {
                return Fail(10004, "السنة الدراسية غير موجودة");
            }
            if (store.FindUserByEmail(email) != null)
            {
                return Fail(10015, "البريد الإلكتروني موجود من قبل");
            }
            if (store.FindUserByMobile(mobile) != null)
            {
                return Fail(10021, "تم التسجيل بهذا الرقم من قبل");
            }
            if (facebookId != "" && store.Users.Any(u => u.FacebookId == facebookId))
            {
                return Fail(10018, "تم تسجيل بيانات الفيس بوك من قبل");
            }
            if (googleId != "" && store.Users.Any(u => u.GoogleId == googleId))
            {
                return Fail(10019, "تم تسجيل بيانات الجوجل من قبل");
            }
            if (officeId != "" && store.Users.Any(u => u.OfficeId == officeId))
            {
                return Fail(10023, "تم تسجيل بيانات الاوفيس 365 من قبل");
            }

            Avatar avatar = store.Avatars.FirstOrDefault(a => a.UserType == role.ToString());
            var user = new User
            {
                UserId = Guid.NewGuid().ToString(),
                FullName = fullName,
                Email = email,
                MobileNumber = mobile,
                PasswordHash = hash,
                FacebookId = facebookId,
                GoogleId = googleId,
                OfficeId = officeId,
                UserRole = role,
                StudingYear = role == 1 ? grade : 0,
                GradeName = role == 1 ? store.FindGrade(grade).Name : "",
                Country = r.Int("country"),
                Governorate = r.Int("governorate"),
                YOB = r.Int("YOB"),
                Gender = r.Int("gender"),
                SendEmail = r.Bool("sendEmail"),
                AvatarId = avatar?.Id ?? 0,
                AvatarImage = avatar?.img
            };
            store.Users.Add(user);
            LmsHost.Log($"registered {user.UserId} role {role} ({(email != "" ? email : mobile)})");
            if (mobile != "")
            {
                store.SendCode(user, "sms");
            }
            if (email != "")
            {
                store.SendCode(user, "email");
            }
            return Profile(user);
        }

        /// <summary>Microsoft sign-up: the same fields, with OfficeId.</summary>
        public static object LMS_RegisterUserWithOffice(LmsRequest r)
        {
            return LMS_RegisterUser(r);
        }

        // ------------------------------------------------------------------ verification

        public static object LMS_mobileverification(LmsRequest r)
        {
            User user = r.Store.FindUserByMobile(r.RequireStr("MobileNumber"));
            if (user == null)
            {
                return Fail(10005, "رقم موبايل غير صالح");
            }
            if (!r.Store.UseCode(user, "sms", r.Str("Code")))
            {
                return Fail(10006, "الرمز السري غير صحيح");
            }
            user.MobileNumberConfirmed = true;
            LmsHost.Log("mobile confirmed: " + user.MobileNumber);
            return Profile(user);
        }

        /// <summary>A new SMS code; at most DailySmsLimit a day (10040).</summary>
        public static object LMS_ResendSMS(LmsRequest r)
        {
            User user = RequireUser(r);
            if (user == null || string.IsNullOrEmpty(user.MobileNumber))
            {
                return Fail(10005, "رقم موبايل غير صالح");
            }
            if (r.Store.CodesSentToday(user, "sms") >= LmsStore.DailySmsLimit)
            {
                return Fail(10040, "تم استنفاذ عدد الرسائل اليومية ... تحقق من الرسائل المرسلة");
            }
            r.Store.SendCode(user, "sms");
            return Ok();
        }

        public static object LMS_ResendEmail(LmsRequest r)
        {
            User user = RequireUser(r);
            if (user == null || string.IsNullOrEmpty(user.Email))
            {
                return Fail(10009, "البريد الإلكتروني غير موجود");
            }
            r.Store.SendCode(user, "email");
            return new { ErrorCode = 0, ErrorMessage = "", Description = "", Comment = "" };
        }

        /// <summary>
        /// The link of the verification e-mail (the app does not call it; a user opens it).
        /// </summary>
        public static object LMS_ConfirmEmail(LmsRequest r)
        {
            User user = RequireUser(r);
            if (user == null || !r.Store.UseCode(user, "email", r.Str("Token")))
            {
                return Fail(10006, "رابط التفعيل غير صحيح");
            }
            user.EmailConfirmed = true;
            LmsHost.Log("e-mail confirmed: " + user.Email);
            return Ok();
        }

        // ------------------------------------------------------------------ passwords

        /// <summary>A reset code to the e-mail or the mobile; 10009 for an unknown one.</summary>
        public static object LMS_ForgetPassword(LmsRequest r)
        {
            string email = r.Str("Email");
            User user = !string.IsNullOrEmpty(email) ? r.Store.FindUserByEmail(email) : r.Store.FindUserByMobile(r.Str("MobileNumber"));
            if (user == null)
            {
                return Fail(10009, "البريد الإلكتروني أو رقم الموبايل غير موجود");
            }
            r.Store.SendCode(user, "reset");
            return Ok();
        }

        public static object LMS_ResetPassword(LmsRequest r)
        {
            string email = r.Str("Email");
            User user = !string.IsNullOrEmpty(email) ? r.Store.FindUserByEmail(email) : r.Store.FindUserByMobile(r.Str("MobileNumber"));
            string hash = r.Str("NewPassword");
            if (user == null)
            {
                return Fail(10009, "البريد الإلكتروني أو رقم الموبايل غير موجود");
            }
            if (string.IsNullOrEmpty(hash))
            {
                return Fail(10002, "معلمة مفقودة أو غير صالحة");
            }
            if (!r.Store.UseCode(user, "reset", r.Str("VerificationCode")))
            {
                return Fail(10006, "الرمز السري غير صحيح");
            }
            user.PasswordHash = hash;
            LmsHost.Log("password reset: " + user.UserId);
            return Ok();
        }

        // ------------------------------------------------------------------ profile

        public static object LMS_GetAvatarList(LmsRequest r)
        {
            string role = r.Int("UserRoll").ToString();
            return new { ListAvatar = r.Store.Avatars.Where(a => a.UserType == role).ToList(), Error = LmsError.Ok() };
        }

        public static object LMS_GetGovernorateList(LmsRequest r)
        {
            return new { ListGovernorat = r.Store.Governorates, Error = LmsError.Ok() };
        }

        /// <summary>
        /// GET: UserProfile is the JSON of the profile fields (userId, fullName, studingYear,
        /// mobileNumber, country, governorate, YOB, gender, AvatarId); POST: userId with one field
        /// and its value. A new mobile must be free and is unconfirmed until its code is given.
        /// </summary>
        public static object LMS_UpdateUserProfile(LmsRequest r)
        {
            var fields = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            string json = r.Str("UserProfile");
            if (!string.IsNullOrEmpty(json))
            {
                using var document = JsonDocument.Parse(json);
                foreach (var property in document.RootElement.EnumerateObject())
                {
                    fields[property.Name] = property.Value.ValueKind == JsonValueKind.String ? property.Value.GetString() : property.Value.GetRawText();
                }
            }
            else if (r.Has("field"))
            {
                fields["userId"] = r.Str("userId");
                fields[r.RequireStr("field")] = r.Str("value");
            }

            User user = r.Store.FindUser(fields.GetValueOrDefault("userId"));
            if (user == null)
            {
                return Fail(10002, UnknownUser);
            }
            int Number(string key, int current) => int.TryParse(fields.GetValueOrDefault(key), out int value) ? value : current;

            string mobile = fields.GetValueOrDefault("mobileNumber")?.Trim();
            if (!string.IsNullOrEmpty(mobile) && mobile != user.MobileNumber)
            {
                if (r.Store.FindUserByMobile(mobile) != null)
                {
                    return Fail(10021, "تم التسجيل بهذا الرقم من قبل");
                }
                user.MobileNumber = mobile;
                user.MobileNumberConfirmed = false;
                r.Store.SendCode(user, "sms");
            }
            string fullName = fields.GetValueOrDefault("fullName")?.Trim();
            if (fields.ContainsKey("fullName") && string.IsNullOrEmpty(fullName))
            {
                return Fail(10002, "من فضلك قم بإدخال الاسم");
            }
            user.FullName = fullName ?? user.FullName;
            if (user.UserRole == 1)
            {
                Grade grade = r.Store.FindGrade(Number("studingYear", user.StudingYear));
                if (grade == null)
                {
                    return Fail(10004, "السنة الدراسية غير موجودة");
                }
                user.StudingYear = grade.Id;
                user.GradeName = grade.Name;
            }
            user.Country = Number("country", user.Country);
            user.Governorate = Number("governorate", user.Governorate);
            user.YOB = Number("YOB", user.YOB);
            user.Gender = Number("gender", user.Gender);
            Avatar avatar = r.Store.Avatars.FirstOrDefault(a => a.Id == Number("AvatarId", user.AvatarId));
            if (avatar != null)
            {
                user.AvatarId = avatar.Id;
                user.AvatarImage = avatar.img;
            }
            LmsHost.Log("profile updated: " + user.UserId);
            return Profile(user);
        }

        // ------------------------------------------------------------------ notifications

        /// <summary>Unseen notifications and pending invitations of the user.</summary>
        public static object LMS_GetNewNotificationNo(LmsRequest r)
        {
            string userId = r.RequireStr("UserId");
            return new
            {
                NotificationNo = r.Store.Notifications.Count(n => n.Notifier == userId && !n.Seen),
                InvitationNo = r.Store.Invitations.Count(i => i.ReciverId == userId && i.Status == 0),
                Error = LmsError.Ok()
            };
        }

        // ------------------------------------------------------------------ account settings

        public static object LMS_GetUserProfile(LmsRequest r)
        {
            User user = RequireUser(r);
            return user == null ? Fail(10002, UnknownUser) : Profile(user);
        }

        /// <summary>Both passwords come as hashes; 10006 when the current one is wrong.</summary>
        public static object LMS_ChangePassword(LmsRequest r)
        {
            User user = RequireUser(r);
            if (user == null)
            {
                return Fail(10002, UnknownUser);
            }
            if (user.PasswordHash != r.Str("OldPassword"))
            {
                return Fail(10006, "كلمة المرور الحالية غير صحيحة");
            }
            user.PasswordHash = r.RequireStr("NewPassword");
            LmsHost.Log("password changed: " + user.UserId);
            return Fail(0, "تم تغيير كلمة المرور بنجاح");
        }

        /// <summary>
        /// A new e-mail or mobile, with the password hash. It must be free; it is unconfirmed
        /// until its link or code is used.
        /// </summary>
        public static object LMS_ChangeEmailOrMobileNumber(LmsRequest r)
        {
            User user = RequireUser(r);
            string email = r.Str("NewEmail")?.Trim();
            string mobile = r.Str("NewMobileNumber")?.Trim();
            if (user == null || (string.IsNullOrEmpty(email) && string.IsNullOrEmpty(mobile)))
            {
                return Fail(10002, "معلمة مفقودة أو غير صالحة");
            }
            if (user.PasswordHash != r.Str("Password"))
            {
                return Fail(10006, "كلمة المرور غير صحيحة");
            }
            if (!string.IsNullOrEmpty(email))
            {
                User owner = r.Store.FindUserByEmail(email);
                if (owner != null && owner != user)
                {
                    return Fail(10015, "البريد الإلكتروني موجود من قبل");
                }
                user.Email = email;
                user.EmailConfirmed = false;
                r.Store.SendCode(user, "email");
            }
            if (!string.IsNullOrEmpty(mobile))
            {
                User owner = r.Store.FindUserByMobile(mobile);
                if (owner != null && owner != user)
                {
                    return Fail(10021, "تم التسجيل بهذا الرقم من قبل");
                }
                user.MobileNumber = mobile;
                user.MobileNumberConfirmed = false;
                r.Store.SendCode(user, "sms");
            }
            LmsHost.Log("e-mail or mobile changed: " + user.UserId);
            return Fail(0, "تم التعديل بنجاح");
        }

        // GlobalError: {Description, Comment, ErrorCode, ErrorMessage}.
        private static object Linked(int code, string message) => new { Description = "", Comment = "", ErrorCode = code, ErrorMessage = message };

        private static object Link(LmsRequest r, string key, Func<User, string> get, Action<User, string> set, int takenCode, string taken)
        {
            User user = RequireUser(r);
            string id = r.RequireStr(key);
            if (user == null)
            {
                return Linked(10002, UnknownUser);
            }
            if (r.Store.Users.Any(u => u != user && get(u) == id))
            {
                return Linked(takenCode, taken);
            }
            set(user, id);
            LmsHost.Log($"{key} linked to {user.UserId}");
            return Linked(0, "");
        }

        private static object Unlink(LmsRequest r, Func<User, string> get, Action<User, string> set, string none)
        {
            User user = RequireUser(r);
            if (user == null)
            {
                return Linked(10002, UnknownUser);
            }
            if (string.IsNullOrEmpty(get(user)))
            {
                return Linked(10017, none);
            }
            set(user, "");
            return Linked(0, "");
        }

        public static object LMS_AddUserFacebook(LmsRequest r) =>
            Link(r, "FacebookId", u => u.FacebookId, (u, id) => u.FacebookId = id, 10018, "تم تسجيل بيانات الفيس بوك من قبل");

        public static object LMS_AddUserGoogle(LmsRequest r) =>
            Link(r, "GoogleId", u => u.GoogleId, (u, id) => u.GoogleId = id, 10019, "تم تسجيل بيانات الجوجل من قبل");

        public static object LMS_AddUserMicrosoft(LmsRequest r) =>
            Link(r, "OfficeId", u => u.OfficeId, (u, id) => u.OfficeId = id, 10051, "تم تسجيل بيانات أوفيس من قبل");

        public static object LMS_RemoveUserFacebook(LmsRequest r) =>
            Unlink(r, u => u.FacebookId, (u, id) => u.FacebookId = id, "لا يوجد حساب فيس بوك مرتبط");

        public static object LMS_RemoveUsergoogle(LmsRequest r) =>
            Unlink(r, u => u.GoogleId, (u, id) => u.GoogleId = id, "لا يوجد حساب جوجل مرتبط");

        public static object LMS_RemoveUserMicrosoft(LmsRequest r) =>
            Unlink(r, u => u.OfficeId, (u, id) => u.OfficeId = id, "لا يوجد حساب أوفيس مرتبط");

        /// <summary>Forgets the device's push token (the app then forgets the user itself).</summary>
        public static object LMS_LogoutUser(LmsRequest r)
        {
            User user = RequireUser(r);
            if (user == null)
            {
                return Fail(10002, UnknownUser);
            }
            user.Token = null;
            LmsHost.Log("logged out: " + user.UserId);
            return Ok();
        }

        /// <summary>An "Ask Evvotix" question; kept in the store and shown in the server log.</summary>
        public static object LMS_SelahContact(LmsRequest r)
        {
            User user = RequireUser(r);
            string message = r.Str("Message")?.Trim();
            if (user == null || string.IsNullOrEmpty(message))
            {
                return Fail(10002, "معلمة مفقودة أو غير صالحة");
            }
            var question = new SupportMessage
            {
                UserId = user.UserId,
                Title = r.Str("Title"),
                Grade = r.Str("Grade"),
                Subject = r.Str("Subject"),
                Message = message,
                StudentName = r.Str("StudentName"),
                Sent = DateTime.Now
            };
            r.Store.SupportMessages.Add(question);
            LmsHost.Log($"support question from {user.FullName} ({user.UserId}), subject {question.Subject}, title \"{question.Title}\": {message}");
            return Ok();
        }

        // ------------------------------------------------------------------ notifications, invitations

        /// <summary>The user's notifications, newest first; reading them marks them seen.</summary>
        public static object LMS_GetNotificationList(LmsRequest r)
        {
            string userId = r.RequireStr("UserId");
            var mine = r.Store.Notifications.Where(n => n.Notifier == userId).OrderByDescending(n => n.CreationDate).ToList();
            // Copied as they are now: the reply shows them new, the store keeps them seen.
            var list = mine.Select(n => new
            {
                Notification = new
                {
                    n.AvatarImage, n.UserType, n.Id, n.Actor, n.Notifier, n.NotificationTitle,
                    n.NotificationType, n.NotificationBody, n.IsNew, n.Seen, n.CreationDate
                },
                n.AvatarImage
            }).ToList();
            foreach (Notification notification in mine)
            {
                notification.Seen = true;
                notification.IsNew = false;
            }
            return new { ListNotification = list, Error = LmsError.Ok() };
        }

        /// <summary>
        /// The invitations waiting for the user: a parent asking to follow (Name is the parent)
        /// or a student asking to join a class (Name is the student, Description the class).
        /// </summary>
        public static object LMS_GetInvitationList(LmsRequest r)
        {
            LmsStore store = r.Store;
            string userId = r.RequireStr("UserId");
            var list = store.Invitations.Where(i => i.ReciverId == userId && i.Status == 0).Select(i =>
            {
                User sender = store.FindUser(i.SenderId);
                User reciver = store.FindUser(i.ReciverId);
                return new
                {
                    i.InvitationId,
                    i.SenderId,
                    SenderName = sender?.FullName,
                    i.ReciverId,
                    ReciverName = reciver?.FullName,
                    Name = sender?.FullName,
                    Description = i.Type == 1 ? "يريد متابعة حسابك كولي أمر" : "يطلب الانضمام إلى الفصل " + store.ClassName(i.ClassId),
                    i.Status,
                    AvatarImage = sender?.AvatarImage
                };
            }).ToList();
            return new { ListInvitation = list, Error = LmsError.Ok() };
        }

        /// <summary>
        /// Action 1 accepts (the parent then follows the student, or the student joins the
        /// class), 0 rejects; the sender is told either way.
        /// </summary>
        public static object LMS_ActionOnInvitation(LmsRequest r)
        {
            LmsStore store = r.Store;
            string userId = r.RequireStr("userId");
            int invitationId = r.Int("invitationId");
            int action = r.Int("Action");
            Invitation invitation = store.Invitations.FirstOrDefault(i => i.InvitationId == invitationId && i.ReciverId == userId);
            if (invitation == null || invitation.Status != 0)
            {
                return Fail(10017, "الدعوة غير متاحة");
            }
            if (action != 0 && action != 1)
            {
                return Fail(10002, "معلمة مفقودة أو غير صالحة");
            }
            User reciver = store.FindUser(userId);
            User sender = store.FindUser(invitation.SenderId);
            if (action == 1)
            {
                if (invitation.Type == 1)
                {
                    if (!store.IsParentOf(invitation.SenderId, userId))
                    {
                        store.ParentKids.Add(new ParentKid { ParentId = invitation.SenderId, KidId = userId });
                    }
                }
                else if (invitation.Type == 2)
                {
                    if (!store.AddClassMember(invitation.SenderId, invitation.ClassId))
                    {
                        return Fail(10030, "الفصل غير موجود");
                    }
                }
                else
                {
                    return Fail(10020, "This invitation Type is not existed");
                }
            }
            invitation.Status = action == 1 ? 1 : 2;
            LmsHost.Log($"invitation {invitation.InvitationId} {(action == 1 ? "accepted" : "rejected")} by {userId}");
            if (sender != null)
            {
                string verb = action == 1 ? "قبل" : "رفض";
                store.Notify(sender, reciver, "الدعوات", $"{reciver?.FullName} {verb} دعوتك", 2);
            }
            return Ok();
        }
    }
}
