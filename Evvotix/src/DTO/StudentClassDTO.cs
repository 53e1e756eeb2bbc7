/*
 * Groups class search results and class-student links with an Error; both lists start empty rather
 * than null.
 */
using System.Collections.Generic;
using Evvotix.Models;

namespace Evvotix.DTO
{
    public class StudentClassDto
    {
        public Error Error { set; get; }
        public List<ClassSearch> Class { get; set; } = new List<ClassSearch>();
        public List<ClassStudent> ListStudentClass { get; set; } = new List<ClassStudent>();
    }
}
