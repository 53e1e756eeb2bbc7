/*
 * Pairs a list of LOItem entries, under LOList, with an Error.
 */
using System.Collections.Generic;
using Evvotix.Models;

namespace Evvotix.DTO
{
    public class LessonActivityDTO
    {
        public List<LOItem> LOList { get; set; }
        public Error Error { get; set; }
    }
}
