/*
 * Pairs a ClassSearch value with its list of ClassStudent entries and an Error value.
 */
using System.Collections.Generic;
using Evvotix.Models;

namespace Evvotix.DTO
{
    public class ClassDto
    {
        public ClassSearch Class { get; set; }

        public List<ClassStudent> ListStudentClass { get; set; }
        public Error Error { get; set; }

    }
}
