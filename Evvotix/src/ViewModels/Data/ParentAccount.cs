using Evvotix.Models;
using Role = Evvotix.Models.UserRole;

namespace Evvotix.ViewModels.Data
{
    /// <summary>
    /// A parent's account: the same fields and checks as the teacher's.
    /// </summary>
    public class ParentAccount : TeacherAccount
    {
        public ParentAccount()
        {
            UserRole = (int)Role.Parent;
        }

        public ParentAccount(User user) : base(user)
        {
        }
    }
}
