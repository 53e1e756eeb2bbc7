/*
 * Lists assignments alongside an Error. Each entry has its activity and assignment ids, date,
 * name, description and number of students.
 */
using Evvotix.Models;
using System;
using System.Collections.Generic;

namespace Evvotix.DTO
{
    public class AssignmentDTO
    {
        public List<Listass> ListAss { get; set; }
        public Error Error { get; set; }
    }
    public class Listass
    {
        public int ActivityId { get; set; }
        public DateTime AssDate { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public int AssId { get; set; }
        public int NoOfStudents { get; set; }


    }
}
