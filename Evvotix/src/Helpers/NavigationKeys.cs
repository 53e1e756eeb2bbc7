namespace Evvotix.Helpers
{
    /// <summary>
    /// Navigation parameter keys. A key is the member's name (ToString or nameof), so the names
    /// must match the keys the sending pages use.
    /// </summary>
    public enum NavigationKeys
    {
        Lesson,
        Subject,
        Student,
        ClassStudent,
        AssignmentDetailsActivity,
        TeacherAssignmentActivity,
        SubjectFromStudentHomePage
    }
}
