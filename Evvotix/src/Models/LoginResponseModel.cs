namespace Evvotix.Models
{
    /// <summary>
    /// Sign-in response. The camel-case members and the snake_case members both exist so that
    /// either naming in the payload can be read.
    /// </summary>
    public class LoginResponseModel
    {
        /// <summary>
        /// Error code
        /// </summary>
        public int ErrorCode { get; set; }
        /// <summary>
        /// Error message
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Error code - this is for the refit to map it to ErrorCode
        /// </summary>
        public int error_code { get; set; }

        /// <summary>
        /// Error message - this is for the refit to map it to ErrorMessage
        /// </summary>
        public string error_message { get; set; }
    }
}
