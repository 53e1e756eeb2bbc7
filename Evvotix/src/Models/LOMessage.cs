/*
 * Plain message holder with a code, a text message and an integer score.
 */
namespace Evvotix.Models
{
    public class LOMessage
    {
        public int code { get; set; }
        public string message { get; set; }
        public int score { get; set; }
    }
}
