/*
 * Pairs a list of StudentDTOO entries, under ListStudent, with an Error.
 */
using System.Collections.Generic;
using Evvotix.Models;

namespace Evvotix.DTO
{
    public class ParentKidDTO
    {
        public List<StudentDTOO> ListStudent { get; set; }
        public Error Error { get; set; }
    }
}
