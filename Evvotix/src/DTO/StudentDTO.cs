/*
 * Two student shapes: a profile with its last-use text, and the same plus the student's subject
 * list.
 */
using System.Collections.Generic;
using Evvotix.Models;

namespace Evvotix.DTO
{
    public class StudentDTOO
    {
        public User StudentProfile { get; set; }
        public string LastUse { get; set; }
    }


    public class StudentListDTO
    {
        public User StudentProfile { get; set; }
        public string LastUse { get; set; }
        public List<Subject> StudentSubjects { get; set; }
    }
}
