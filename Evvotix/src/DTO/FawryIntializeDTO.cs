/*
 * Pairs a RefNum reference string with an Error value.
 */
using Evvotix.Models;

namespace Evvotix.DTO
{
    public class FawryIntializeDTO
    {
        public string RefNum { get; set; }
        public Error Error { get; set; }
    }
}
