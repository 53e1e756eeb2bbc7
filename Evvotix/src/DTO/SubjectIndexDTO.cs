/*
 * Wraps a single subject index together with an Error.
 */
using Evvotix.Models;

namespace Evvotix.DTO
{
    public class SubjectIndexDTO
    {
        public SubjectIndex SubjectIndex { get; set; }
        public Error Error { set; get; }
    }
}
