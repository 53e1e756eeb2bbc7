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
        /// Error: unlinks the child from the parent; a sub-account the parent made (no e-mail,
        /// no mobile of its own) goes with it.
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
    }
}
