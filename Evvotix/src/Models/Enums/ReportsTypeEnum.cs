/*
 * Internal report kinds numbered from 1, so the default value 0 matches no member.
 */
namespace Evvotix.Models.Enums
{
    enum ReportsTypeEnum
    {
        UsageCalendar = 1,
        RecentActivities = 2,
        SubjectsReport = 3,
        LessonsReport = 4
    }
}
