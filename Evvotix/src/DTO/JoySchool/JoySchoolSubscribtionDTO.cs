using Evvotix.Models;

namespace Evvotix.DTO.JoySchool
{
    /// <summary>
    /// Reply to checking a user's JoySchool subscription. No code reads its content yet beyond the
    /// error slot every reply has.
    /// </summary>
    public class JoySchoolSubscribtionDTO
    {
        public Error Error { get; set; }
    }
}
