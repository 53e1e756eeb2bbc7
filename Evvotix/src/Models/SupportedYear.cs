/*
 * Plain record pairing a year id with its display text.
 */
namespace Evvotix.Models
{
    public class SupportedYear
    {
        public int year_id { get; set; }
        public string display_name { get; set; }
    }
}
