using Evvotix.Models;

namespace Evvotix.DTO.JoySchool
{
    /// <summary>
    /// Reply to checking whether a user has a JoySchool partner account. No code reads its content
    /// yet beyond the error slot every reply has.
    /// </summary>
    public class JoySchoolCheckSubscribedDTO
    {
        public Error Error { get; set; }
    }
}
