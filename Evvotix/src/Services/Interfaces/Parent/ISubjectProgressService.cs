/*
 * Reads a student's progress for one term in two shapes: SubjectProgressDTO and
 * SubjectTermProgressDTO.
 */
using Evvotix.DTO;
using System.Threading.Tasks;

namespace Evvotix.Services.Interfaces.Parent
{
    public interface ISubjectProgressService
    {
        Task<SubjectProgressDTO> GETUSERPROGRESS(string StudentId, int Term);
        Task<SubjectTermProgressDTO> GetSubjectIndexTermProgress(string StudentId, int Term);
    }
}
