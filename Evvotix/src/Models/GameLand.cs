/*
 * Plain data holder for a game entry, with no logic or change notification.
 */
namespace Evvotix.Models
{
    public class GameLand
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Source { get; set; }
        public string Thum { get; set; }
        public int Orientation { get; set; }
    }
}
