namespace Evvotix.Models.Enums
{
    /// <summary>
    /// The roles a new account can pick at registration, with the same ids as UserRole.
    /// </summary>
    public enum AppRole
    {
        STUDENT = UserRole.STUDENT,
        PARENT = UserRole.PARENT,
        TEACHER = UserRole.TEACHER
    }
}
