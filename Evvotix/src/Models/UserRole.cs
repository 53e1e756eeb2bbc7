namespace Evvotix.Models
{
    /// <summary>
    /// Role ids as stored in User.UserRole and RoleIdSetting. The constants are plain ints, so they
    /// compare and switch directly against a stored role. A stored id can also be cast to UserRole
    /// and switched on, because UserRole converts back to its int.
    /// Several names share an id because different screens named the roles differently:
    /// 0 is a user who has not chosen a role yet (social sign-up), 4 is a kid account (no email)
    /// that is handled like a student.
    /// </summary>
    public struct UserRole
    {
        public const int Dont_Know_Yet = 0;
        public const int User = 0;

        public const int STUDENT = 1;
        public const int Student = 1;

        public const int PARENT = 2;
        public const int Parent = 2;

        public const int TEACHER = 3;
        public const int Teacher = 3;

        public const int Kid = 4;
        public const int Admin = 4;

        /// <summary>
        /// Picks the full student model on the old account settings page. It needs its own id
        /// there, apart from Student, Parent and Kid; nothing else in the app uses 5.
        /// </summary>
        public const int FullMember = 5;

        private readonly int id;

        private UserRole(int id)
        {
            this.id = id;
        }

        public static explicit operator UserRole(int id) => new UserRole(id);

        public static implicit operator int(UserRole role) => role.id;
    }
}
