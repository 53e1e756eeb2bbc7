/*
 * Nests landing content two deep: a list of sections, each holding a list of ListItem entries.
 */
using System.Collections.Generic;
using Evvotix.Models;

namespace Evvotix.DTO
{
    public class LandingDTO
    {
        public List<ListSectionDTO> ListSection { get; set; }
    }

    public class ListSectionDTO
    {
        public List<ListItem> ListItem { get; set; }
    }
}
