/*
 * Checks a user's JoySchool subscription and checks or fetches the linked Selah Joy account by
 * UserId; creating that account takes a JoySchoolAccountDTO instead.
 */
using Evvotix.DTO.JoySchool;
using Evvotix.Models;
using System.Threading.Tasks;

namespace Evvotix.Services.Interfaces.JoySchool
{
    public interface IJoySchoolService
    {
        Task<JoySchoolSubscribtionDTO> CheckJoyUserSubscribtion(string UserId);
        Task<GlobalError> CreateSelahJoyAccount(JoySchoolAccountDTO model);
        Task<JoySchoolCheckSubscribedDTO> CheckSelahJoyAccount(string UserId);
        Task<JoySchoolAccountDTO> GetSelahJoyAccount(string UserId);
    }
}
