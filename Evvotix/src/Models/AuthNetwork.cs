/*
 * Plain holder that pairs a name with icon, background and foreground strings.
 */
namespace Evvotix.Models
{
    public class AuthNetwork
    {
        public string Name { get; set; }
        public string Icon { get; set; }
        public string Background { get; set; }
        public string Foreground { get; set; }
    }
}
