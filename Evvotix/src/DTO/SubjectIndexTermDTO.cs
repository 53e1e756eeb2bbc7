/*
 * Wraps one term-level subject index, under the name SubjectIndex, with an Error.
 */
using Evvotix.Models;

namespace Evvotix.DTO
{
    public class SubjectIndexTermDTO
    {
        public SubjectIndexTerm SubjectIndex { get; set; }
        public Error Error { set; get; }
    }
}
