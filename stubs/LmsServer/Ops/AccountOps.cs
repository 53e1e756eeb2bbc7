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
    }
}
