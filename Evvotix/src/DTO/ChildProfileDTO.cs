/*
 * A child's profile: the linked subjects, teachers and classes, plus an Error.
 */
using Evvotix.Models;
using System.Collections.Generic;

namespace Evvotix.DTO
{
    public class ChildProfileDTO
    {
        public Error Error { get; set; }
        public List<Subject> SubjectList { get; set; }
        public List<Models.Teacher> TeacherList { get; set; }
        public List<Class> ClassList { get; set; }

    }
}
