/*
 * Plain data record for a listed resource, with name, type, description, thumbnail and URL
 * strings.
 */
using System;

namespace Evvotix.Models
{
   public class ListItem
    {
        public string Name { get; set; }
        public string Type { get; set; }
        public string Description { get; set; }
        public string Thumbnail { get; set; }
        public string URL { get; set; }
    }
}
