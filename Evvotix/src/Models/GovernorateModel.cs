/*
 * Response shape carrying a governorate list and an error block.
 */
using System.Collections.Generic;

namespace Evvotix.Models
{
   public class GovernorateModel
    {
        /// <summary>
        /// govs starts as an empty list, so it can be enumerated before any data is assigned; err
        /// stays null until set.
        /// </summary>
        public GovernorateModel()
        {
            govs = new List<Gov>();
        }
        public List<Gov> govs { get; set; }
        public Err err { get; set; }
    }
    public class Err
    {
        public int error_code { get; set; }
        public string error_message { get; set; }
    }

    public class Gov
    {
        public int id { get; set; }
        public string name { get; set; }
    }
}
