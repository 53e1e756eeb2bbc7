/*
 * Carries two separate lists of subjects, Subjects and SubjectList, plus an Error.
 */
using System.Collections.Generic;
using Evvotix.Models;

namespace Evvotix.DTO
{
    public class SubjectListDTO
    {
        public List<Subject> Subjects { get; set; }
        public List<Subject> SubjectList { get; set; }
        public Error Error { set; get; }
    }
}
