/*
 * Nests lower-case models three deep: a model holds sections, each section holds items, and each
 * item carries a name, type, description, thumbnail and url, all as strings.
 */
using System.Collections.Generic;

namespace Evvotix.DTO
{
    public class LstItem
    {
        public string name { get; set; }
        public string type { get; set; }
        public string description { get; set; }
        public string thumbnail { get; set; }
        public string url { get; set; }
    }
    public class LstSection
    {
        public List<LstItem> lstItem { get; set; }
    }

    public class LstModel
    {
        public List<LstSection> lstSection { get; set; }
    }
}
