/*
 * Plain container grouping a child's subjects, teachers and classes as settable lists, with no
 * behavior of its own.
 */
using Evvotix.Models;
using System.Collections.Generic;

namespace Evvotix.ViewModels
{
    public class ChildProfileViewModel
    {
        public List<Subject> SubjectList { get; set; }
        public List<Models.Teacher> TeacherList { get; set; }
        public List<Class> ClassList { get; set; }
    }
}
