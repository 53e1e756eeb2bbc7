/*
 * Plain container for a teacher's subjects, classes and a class count, with no behavior.
 */
using Evvotix.Models;
using System.Collections.Generic;

namespace Evvotix.ViewModels
{
    public class TeacherProfileViewModel
    {
        public List<Subject> SubjectList { get; set; }
        public int ClassNo { get; set; }
        public List<Class> ClassList { get; set; }
    }
}
