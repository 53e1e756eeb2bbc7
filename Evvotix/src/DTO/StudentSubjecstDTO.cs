/*
 * Holds a student's subject index list with an Error, and a flat subject row with icons, grade,
 * earned and available points, term and a subscription flag.
 */
using System.Collections.Generic;
using Evvotix.Models;

namespace Evvotix.DTO
{
    public class StudentSubjecstDTO
    {
        public Error Error { set; get; }
        public List<SubjectIndex> Subjects { get; set; }
    }

    public class StudentSubjectListDTO
    {
        public string SubjectId { get; set; }
        public string SubjectName { get; set; }
        public string IconOfSlider { get; set; }
        public string IconOfList { get; set; }
        public string IconBackground { get; set; }
        public string GradeName { get; set; }
        /// <summary>
        /// Earned points are a float and the total is an int, so a student may hold 7.5 out of 10.
        /// </summary>
        public float StudentPoints { get; set; }
        public int SubjectPoints { get; set; }
        public int Term { get; set; }
        public string TermName { get; set; }
        public bool Subscribed { get; set; }
    }
}
