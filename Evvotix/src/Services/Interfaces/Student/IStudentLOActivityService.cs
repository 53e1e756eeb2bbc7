/*
 * Fetches the LO activities of one lesson by the lesson's id.
 */
using Evvotix.DTO;
using System.Threading.Tasks;

namespace Evvotix.Services.Interfaces.Student
{
    public interface IStudentLOActivityService
    {
        Task<LessonActivityDTO> GetLOActivities(int LessonId);
    }
}
