// Replacement server: the Parent area's part of the user (the parent that made a child account).
namespace LmsServer
{
    public partial class User
    {
        /// <summary>The parent that registered this child account; null for an own account.</summary>
        public string SubAccountOf { get; set; }
    }
}
