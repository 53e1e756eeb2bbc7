/*
 * Plain data holder for a governorate with an id, a name and a checked flag.
 */
namespace Evvotix.Models
{
   public class Governorate
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public bool IsChekecd { get; set; }
    }
}
