/*
 * Returns subject progress as a list of subject indexes with an Error.
 */
using System.Collections.Generic;
using Evvotix.Models;

namespace Evvotix.DTO
{
    public class SubjectProgressDTO
    {
        public List<SubjectIndex> SubjectIndex { get; set; }
        public Error Error { set; get; }
    }
}
