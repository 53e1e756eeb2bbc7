/*
 * Error holder whose defaults, code -1 and message "Fail", remain until overwritten.
 */
namespace Evvotix.Models
{
    public class Error
    {
        public int ErrorCode { get; set; } = -1;

        public string ErrorMessage { get; set; } = "Fail";

    }
}
