/*
 * Holds an integer error code and a message with an InvitationResponseprofile giving a user's full
 * name, id, grade name and avatar image.
 */
namespace Evvotix.DTO
{
    public class ParentKidInvitationDTO
    {
        public int ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
        public InvitationResponseprofile UserProfile { get; set; }
    }
    public class InvitationResponseprofile
    {
        public string FullName { get; set; }
        public string UserId { get; set; }
        public string GradeName { get; set; }
        public string AvatarImage { get; set; }
    }
}
