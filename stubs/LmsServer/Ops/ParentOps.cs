// Replacement server for the app's ASMX web service: the parent's children, inviting and
// registering a child, removing one, and the child's profile data (the Parent area).
// Real work: reads and changes the store's parent-child links, users and invitations.
using System;
using System.Collections.Generic;
using System.Linq;

namespace LmsServer.Ops
{
    [LmsOps]
    public static class ParentOps
    {
        private static object Fail(int code, string message) => new { ErrorCode = code, ErrorMessage = message };

        /// <summary>ParentHomeViewModel: the children linked to the parent.</summary>
        public static object LMS_GetParentKid(LmsRequest r)
        {
            string parentId = r.RequireStr("userId");
            var kids = r.Store.ParentKids
                .Where(p => p.ParentId == parentId)
                .Select(p => r.Store.FindUser(p.KidId))
                .Where(u => u != null)
                .ToList();
            return new { Error = LmsError.Ok(), ListStudent = kids };
        }

        /// <summary>
        /// Error: unlinks the child from the parent; a child account the parent made goes with it.
        /// </summary>
        public static object LMS_ParentKidDelete(LmsRequest r)
        {
            string parentId = r.RequireStr("ParentId");
            string kidId = r.RequireStr("StudentId");
            if (!r.Store.IsParentOf(parentId, kidId))
            {
                return Fail(10003, "الطالب غير مرتبط بهذا الحساب");
            }
            r.Store.ParentKids.RemoveAll(p => p.ParentId == parentId && p.KidId == kidId);
            var kid = r.Store.FindUser(kidId);
            if (kid != null && kid.SubAccountOf == parentId && !r.Store.ParentKids.Any(p => p.KidId == kidId))
            {
                r.Store.Users.Remove(kid);
            }
            LmsHost.Log($"parent {parentId} removed child {kidId}");
            return Fail(0, "");
        }

        /// <summary>
        /// UserDTO: a student account the parent makes for its child, linked to the parent. It
        /// logs in with a login made from the parent's e-mail (parent+kidN@domain, or
        /// kidN.mobile@evvotix.example for a parent without e-mail) and the parent's password;
        /// the server log shows the login.
        /// </summary>
        public static object LMS_ParentKidRegister(LmsRequest r)
        {
            var store = r.Store;
            var parent = store.FindUser(r.RequireStr("ParentId"));
            string fullName = r.Str("FullName")?.Trim();
            var grade = store.FindGrade(r.Int("StudingYear"));
            if (parent == null || parent.UserRole != 2 || string.IsNullOrEmpty(fullName) || grade == null)
            {
                return Fail(10002, "معلمة مفقودة أو غير صالحة");
            }
            if (store.ParentKids.Any(p => p.ParentId == parent.UserId && string.Equals(store.FindUser(p.KidId)?.FullName, fullName, StringComparison.Ordinal)))
            {
                return Fail(10001, "الطالب موجود من قبل");
            }
            int n = store.Users.Count(u => u.SubAccountOf == parent.UserId) + 1;
            string login;
            do
            {
                login = string.IsNullOrEmpty(parent.Email)
                    ? $"kid{n}.{parent.MobileNumber}@evvotix.example"
                    : parent.Email.Replace("@", $"+kid{n}@");
                n++;
            }
            while (store.FindUserByEmail(login) != null);
            var kid = new User
            {
                UserId = Guid.NewGuid().ToString(),
                FullName = fullName,
                Email = login,
                PasswordHash = parent.PasswordHash,
                StudingYear = grade.Id,
                GradeName = grade.Name,
                UserRole = 1,
                Country = parent.Country,
                Governorate = parent.Governorate,
                YOB = r.Int("YOB"),
                Gender = r.Int("Gender"),
                EmailConfirmed = true,
                AvatarId = 1,
                AvatarImage = parent.AvatarImage,
                SubAccountOf = parent.UserId
            };
            store.Users.Add(kid);
            store.ParentKids.Add(new ParentKid { ParentId = parent.UserId, KidId = kid.UserId });
            LmsHost.Log($"child account {fullName} ({kid.UserId}) for {parent.FullName}: logs in as {login} with the parent's password");
            return new { ErrorCode = 0, ErrorMessage = "", UserProfile = kid };
        }

        /// <summary>The user as the app's UserProfileDTO (camel-case names) reads it.</summary>
        private static object ProfileDto(User u) => new
        {
            fullName = u.FullName,
            userId = u.UserId,
            email = u.Email,
            studingYear = u.StudingYear,
            gradeName = u.GradeName,
            userRole = u.UserRole,
            mobileNumber = u.MobileNumber,
            country = u.Country,
            governorate = u.Governorate,
            YOB = u.YOB,
            gender = u.Gender,
            emailConfirmed = u.EmailConfirmed,
            avatarId = u.AvatarId,
            avatarImage = u.AvatarImage
        };

        /// <summary>UserDTO: the student with this e-mail or mobile number.</summary>
        public static object LMS_SearchUser(LmsRequest r)
        {
            string key = r.Str("EmailOrMobile")?.Trim();
            if (string.IsNullOrEmpty(key))
            {
                return Fail(10002, "معلمة مفقودة أو غير صالحة");
            }
            var user = r.Store.FindUserByEmail(key) ?? r.Store.FindUserByMobile(key);
            if (user == null)
            {
                return Fail(10004, "لا يوجد طالب بهذا البريد الإلكتروني أو رقم الموبايل");
            }
            if (user.UserRole != 1)
            {
                return Fail(10005, "هذا الحساب ليس حساب طالب");
            }
            return new { ErrorCode = 0, ErrorMessage = "", UserProfile = user };
        }

        /// <summary>
        /// StudentProfileDTO and ParentKidInvitationDTO in one body: a pending parent-to-child
        /// invitation (type 1) that the student accepts in Invitations; 10016 if one is pending.
        /// </summary>
        public static object LMS_ParentKidInvitation(LmsRequest r)
        {
            var store = r.Store;
            var parent = store.FindUser(r.RequireStr("ParentId"));
            var kid = store.FindUser(r.RequireStr("KidId"));
            int code = 0;
            string message = "";
            if (parent == null || kid == null || kid.UserRole != 1)
            {
                code = 10004;
                message = "لا يوجد طالب بهذا الحساب";
            }
            else if (store.IsParentOf(parent.UserId, kid.UserId))
            {
                code = 10018;
                message = "الطالب مضاف بالفعل الي قائمة ابنائك";
            }
            else if (store.Invitations.Any(i => i.Type == 1 && i.SenderId == parent.UserId && i.ReciverId == kid.UserId && i.Status == 0))
            {
                code = 10016;
                message = "تم ارسال طلب اضافة لهذا الطالب من قبل";
            }
            if (code != 0)
            {
                return Both(code, message, null, null);
            }
            store.AddInvitation(1, parent.UserId, kid.UserId);
            store.Notify(kid, parent, "دعوة ولي أمر", parent.FullName + " يريد متابعة حسابك كولي أمر", 1);
            return Both(0, "", new { kid.FullName, kid.UserId, kid.GradeName, kid.AvatarImage }, ProfileDto(kid));
        }

        /// <summary>One body for both readers: Pascal-case names and the camel-case ones.</summary>
        private static Dictionary<string, object> Both(int code, string message, object profile, object camelProfile)
        {
            return new Dictionary<string, object>
            {
                ["ErrorCode"] = code,
                ["ErrorMessage"] = message,
                ["UserProfile"] = profile,
                ["errorCode"] = code,
                ["errorMessage"] = message,
                ["userProfile"] = camelProfile
            };
        }

        /// <summary>The child's subjects of the term (LearningOps' subject rows), for reuse here.</summary>
        private static List<Dictionary<string, object>> SubjectsOf(LmsRequest r, string studentId)
        {
            var args = new Dictionary<string, string> { ["StudentId"] = studentId };
            var request = new LmsRequest { Op = "LMS_GetStudentSubject", Args = args, Store = r.Store };
            return ((IEnumerable<Dictionary<string, object>>)LearningOps.LMS_GetStudentSubject(request)).ToList();
        }

        private static object ClassJson(LmsStore store, SchoolClass c)
        {
            var teacher = store.FindUser(c.TeacherId);
            return new
            {
                c.ClassId,
                c.ClassName,
                c.Description,
                c.TeacherId,
                TeacherName = teacher?.FullName,
                SubjectName = store.FindSubject(c.SubjectId)?.SubjectName,
                c.IsActive,
                AvatarImg = teacher?.AvatarImage,
                AvatarImage = teacher?.AvatarImage
            };
        }

        /// <summary>
        /// ChildProfileDTO: the child's subjects of the term (with progress and subscription), the
        /// teachers of the child's classes and the classes.
        /// </summary>
        public static object LMS_GetStudentHomeData(LmsRequest r)
        {
            var store = r.Store;
            string studentId = r.RequireStr("StudentId");
            int term = r.Int("Term");
            if (store.FindUser(studentId) == null)
            {
                return new { Error = LmsError.Of(10003, "الطالب غير موجود") };
            }
            var subjects = SubjectsOf(r, studentId).Where(s => term == 0 || (int)s["Term"] == term).ToList();
            var classes = store.Classes.Where(c => c.IsActive && store.IsMember(c.ClassId, studentId)).ToList();
            var teachers = classes
                .GroupBy(c => c.TeacherId)
                .Select(g => new
                {
                    TeacherId = g.Key,
                    TeacherName = store.FindUser(g.Key)?.FullName,
                    AvatarImg = store.FindUser(g.Key)?.AvatarImage,
                    SubjectName = string.Join("، ", g.Select(c => store.FindSubject(c.SubjectId)?.SubjectName).Distinct())
                })
                .ToList();
            return new
            {
                Error = LmsError.Ok(),
                SubjectList = subjects,
                TeacherList = teachers,
                ClassList = classes.Select(c => ClassJson(store, c)).ToList()
            };
        }

        /// <summary>
        /// TeacherProfileViewModel: the teacher's classes that the child is in, and their subjects.
        /// </summary>
        public static object LMS_GetStudentTeacherData(LmsRequest r)
        {
            var store = r.Store;
            string studentId = r.RequireStr("StudentId");
            string teacherId = r.RequireStr("TeacherId");
            var classes = store.Classes
                .Where(c => c.IsActive && c.TeacherId == teacherId && store.IsMember(c.ClassId, studentId))
                .ToList();
            var subjectIds = classes.Select(c => c.SubjectId).Distinct().ToList();
            var child = store.FindUser(studentId);
            var subjects = subjectIds.Select(store.FindSubject).Where(s => s != null)
                .Select(s => LearningOps.SubjectJson(store, child, s)).ToList();
            return new
            {
                SubjectList = subjects,
                ClassNo = classes.Count,
                ClassList = classes.Select(c => ClassJson(store, c)).ToList()
            };
        }
    }
}
