/*
 * Reads a student's progress calendar, subject progress and rewards; the last two both return
 * PrizesDTO, and only the subject report has an optional token.
 */
using Evvotix.DTO;
using System.Threading;
using System.Threading.Tasks;

namespace Evvotix.Services.Interfaces.Student
{
    public interface IStudenProgressReportService
    {
        Task<LMS_GetProgressCalenderDTO> GetStudentProgressReportService(string UserId, CancellationToken cancellationToken);
        Task<PrizesDTO> GetStudentSubjectProgressReport(string UserId, CancellationToken cancellationToken = default);
        Task<PrizesDTO> GetStudentRewards(string UserId, CancellationToken cancellationToken);
    }
}
