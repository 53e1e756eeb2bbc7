/*
 * Reports a teacher's activity per month as a list of month names with assignment counts, plus an
 * Error.
 */
using System.Collections.Generic;
using Prism.Mvvm;
using Evvotix.Models;

namespace Evvotix.DTO.Teacher
{
    public class TeacherReportDTO
    {
        public List<Listactivity> ListActivity { get; set; }
        public Error Error { set; get; }
    }

    public class Listactivity 
    {
        public string Month { get; set; }
        public int NumberOfAssignments { get; set; }
    }

  
}
