using Evvotix.Models;

namespace Evvotix.DTO.JoySchool
{
    /// <summary>
    /// A user's JoySchool (Selah) partner account: the fields the create call sends and the get
    /// call returns, with the reply's error slot.
    /// </summary>
    public class JoySchoolAccountDTO
    {
        public string UserId { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public string ParentName { get; set; }
        public Error Error { get; set; }
    }
}
