/*
 * Request body to register a kid under a parent: ParentId and FullName as text, with StudingYear,
 * YOB and Gender as integers.
 */
namespace Evvotix.DTO
{
    public class LMS_ParentKidRegisterDTO
    {
        public string ParentId { get; set; }
        public string FullName { get; set; }
        public int StudingYear { get; set; }
        public int YOB { get; set; }
        public int Gender { get; set; }
    }
}
