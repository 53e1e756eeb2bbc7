/*
 * Describes one student's class membership: name, grade, a class count and the current class id,
 * the Liststudentclass entries and an Error. Each entry is a flat record of a class, its teacher
 * and subject, a student count and an active flag, with no change notification.
 */
using System.Collections.Generic;
using Evvotix.Models;

namespace Evvotix.DTO
{
    public class ClassStudentDetailsDTO
    {
        public string StudentName { get; set; }

        public string GradeName { get; set; }

        /// <summary>
        /// NoOfClasses is a separate number and is not computed from ListStudentClass.
        /// </summary>
        public int NoOfClasses { get; set; }

        public int CurrentClassId { get; set; }

        public List<Liststudentclass> ListStudentClass { get; set; }
        public Error Error { get; set; }

    }

    public class Liststudentclass
    {
        public int ClassId { get; set; }

        public string ClassName { get; set; }

        public string TeacherId { get; set; }

        public string TeacherName { get; set; }

        public string SubjectName { get; set; }

        public string Description { get; set; }

        public string AvatarImage { get; set; }

        public int NoOfStudent { get; set; }

        public bool IsActive { get; set; }

    }
}
