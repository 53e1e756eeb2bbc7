/*
 * Error holder that adds a description and a comment to a code defaulting to -1 and a message
 * defaulting to "Fail".
 */
namespace Evvotix.Models
{
    public class GlobalError
    {
        public string Description { get; set; }

        public string Comment { get; set; }

        public int ErrorCode { get; set; } = -1;

        public string ErrorMessage { get; set; } = "Fail";
    }
}
