/*
 * Declares one call that builds a teacher's monthly activity report for a single activity type id.
 */
using System.Threading;
using System.Threading.Tasks;
using Evvotix.DTO.Teacher;

namespace Evvotix.Services.Interfaces.Teacher
{
    public interface ITeacherReportService
    {

        Task<TeacherReportDTO> GetTeacherMonthlyActivityReportService(int ActivityTypeId, CancellationToken cancellationToken);

    }
}
