/*
 * Three request bodies for a teacher's class: insert carries the teacher id and class details,
 * edit picks the class by its integer CLassId, and remove carries that id with the teacher and
 * class names. SubjectId is a string in both insert and edit.
 */
namespace Evvotix.DTO
{
    public class LMSInsertTeacherClass
    {
        public string TeacherId { get; set; }
        public string ClassName { get; set; }
        public string SubjectId { get; set; }
        public string Description { get; set; }
    }
    public class LMSEditTeacherClass
    {
        public int CLassId { get; set; }
        public string ClassName { get; set; }
        public string SubjectId { get; set; }
        public string Description { get; set; }
    }
    public class LMSRemoveTeacherClass
    {
        public int CLassId { get; set; }
        public string TeacherId { get; set; }
        public string TeacherName { get; set; }
        public string ClassName { get; set; }
    }
}
