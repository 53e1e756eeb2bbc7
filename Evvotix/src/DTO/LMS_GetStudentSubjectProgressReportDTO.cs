/*
 * Pairs per-subject progress rows with an Error; each row keys a user and a subject by string id
 * and adds the subject name, a term number and a double progress value.
 */
using System.Collections.Generic;
using Evvotix.Models;

namespace Evvotix.DTO
{
    public class LMS_GetStudentSubjectProgressReportDTO
    {
        public List<Subjectprogress> SubjectProgress { get; set; }
        public Error Error { get; set; }
    }

    public class Subjectprogress
    {
        public string UserId { get; set; }

        public string SubjectId { get; set; }

        public string SubjectName { get; set; }

        public int Term { get; set; }

        public double progress { get; set; }

    }
}
