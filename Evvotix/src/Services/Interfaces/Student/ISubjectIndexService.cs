/*
 * Reads a subject index by subject id, optionally for a specific user, plus a per-term variant
 * that requires both the user id and the subject id.
 */
using Evvotix.DTO;
using System.Threading.Tasks;

namespace Evvotix.Services.Interfaces.Student
{
    public interface ISubjectIndexService
    {
        Task<SubjectIndexDTO> GetSubjectIndex(string subjectId);
        Task<SubjectIndexDTO> GetSubjectIndex(string userId, string subjectId);

        Task<SubjectIndexTermDTO> GetSubjectIndexTerm(string userId, string subjectId);
    }
}
