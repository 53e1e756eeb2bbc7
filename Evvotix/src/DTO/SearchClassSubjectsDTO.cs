/*
 * Returns the subject identifiers a student has, next to the full subjects of a grade with their
 * icons, points, term and subscription state.
 */
using System.Collections.Generic;

namespace Evvotix.DTO
{
    public class SearchClassSubjectsDTO
    {
        public List<string> StudentSubjects { get; set; }
        public List<Gradesubject> GradeSubjects { get; set; }
    }

    public class Gradesubject
    {
        public string SubjectId { get; set; }
        public string SubjectName { get; set; }

        /// <summary>
        /// Computed on each read rather than stored: SubjectName "Math" with TermName "Term 1"
        /// gives "Math Term 1", and a null TermName leaves "Math " with a trailing space.
        /// </summary>
        public string SubjectFullName => $"{SubjectName} {TermName}";
        public string IconOfList { get; set; }
        public string IconOfSlider { get; set; }
        public string IconBackground { get; set; }
        public string GradeName { get; set; }
        public float StudentPoints { get; set; }
        public int SubjectPoints { get; set; }
        public int Term { get; set; }
        public string TermName { get; set; }
        public bool Subscribed { get; set; }
        public object TeacherGuide { get; set; }
    }
}
