/*
 * Pairs a list of Student records with an Error; each Student holds plain, non-notifying id, name,
 * avatar, grade and join-date fields.
 */
using System;
using System.Collections.Generic;
using Evvotix.Models;

namespace Evvotix.DTO
{

    public class ClassStudentDTO
    {
        public List<Student> Student { get; set; }
        public Error Error { get; set; }
    }
    public class Student
    {
        public string StudentId { get; set; }

        public string StudentName { get; set; }

        public string AvatarImg { get; set; }

        public string GradeName { get; set; }

        /// <summary>
        /// AddDate is a DateTime, while StudentId is kept as text.
        /// </summary>
        public DateTime AddDate { get; set; }
    }
}
