/*
 * Returns term progress as a list of term-level subject indexes with an Error.
 */
using System.Collections.Generic;
using Evvotix.Models;

namespace Evvotix.DTO
{
    public class SubjectTermProgressDTO
    {
        public List<SubjectIndexTerm> SubjectIndex { get; set; }
        public Error Error { set; get; }
    }
}
