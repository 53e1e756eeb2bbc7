/*
 * Plain record of one unit: its id, ordering and type numbers, titles and its list of lessons.
 */
using Prism.Mvvm;
using System.Collections.Generic;

namespace Evvotix.Models
{
    public class Unit
    {
        public int UnitId { get; set; }
        public int UnitSort { get; set; }
        public int UnitType { get; set; }
        public int UnitNo { get; set; }
        public string DisplayName { get; set; }
        public string UnitTitle { get; set; }
        public List<Lesson> ListLesson { get; set; }
    }
}
