/*
 * Two wrappers that pair a subject list with an Error: one holds Subject items, the other
 * TermSubject items.
 */
using Evvotix.Models;
using System.Collections.Generic;

namespace Evvotix.DTO
{
    public class AvailableSubjectDTO
    {
        public List<Subject> ListSubject { get; set; }
        public Error Error { get; set; }
    }
    public class TermSubjectDTO
    {
        public List<TermSubject> ListSubject { get; set; }
        public Error Error { get; set; }
    }
}
