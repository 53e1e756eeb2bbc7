namespace Evvotix
{
    /// <summary>
    /// Enums that screens reach as Enums.X (or import with "using static Evvotix.Enums.X").
    /// </summary>
    public static class Enums
    {
        /// <summary>
        /// A reply's Error.ErrorCode; 0 means the call succeeded.
        /// </summary>
        public enum EError
        {
            Successful = 0
        }

        /// <summary>
        /// The learning object status codes of LOItem.Status (see Models.LOStatus).
        /// </summary>
        public enum EResourceUserStatus
        {
            InProgress = (int)Models.LOStatus.InProgress,
            Done = (int)Models.LOStatus.Done
        }

        /// <summary>
        /// Role ids of User.UserRole (see Models.UserRole).
        /// </summary>
        public enum UserRole
        {
            Student = Models.UserRole.Student,
            Parent = Models.UserRole.Parent,
            Teacher = Models.UserRole.Teacher
        }

        /// <summary>
        /// The ways a user can sign in. The update-profile screen imports it, but no member is read
        /// yet.
        /// </summary>
        public enum LoginPlatform
        {
        }
    }
}
