/*
 * Flat description of one subject for a grade: names, three icon references, earned and available
 * points, term, subscription flag and teacher guide.
 */
using Evvotix.Models;

namespace Evvotix.DTO
{
    public class SubjectDTO
    {
        public string SubjectId { get; set; }
        public string SubjectName { get; set; }
        public string IconOfList { get; set; }
        public string IconOfSlider { get; set; }
        public string IconBackground { get; set; }
        public string GradeName { get; set; }
        public float StudentPoints { get; set; }
        public int SubjectPoints { get; set; }
        public int Term { get; set; }
        public string TermName { get; set; }
        public bool Subscribed { get; set; }
        /// <summary>
        /// Typed as string here, unlike the object-typed TeacherGuide in Gradesubject.
        /// </summary>
        public string TeacherGuide { get; set; }
    }
}
