/*
 * Holds an error code and message in PascalCase, camelCase and snake_case spellings. Each code
 * defaults to -1, so a code absent from input stays -1.
 */
using Evvotix.Models;

namespace Evvotix.DTO
{
    public class BaseDTO
    {
        public int ErrorCode { get; set; } = -1;
        public int errorCode { get; set; } = -1;
        public int error_code { get; set; } = -1;
        public string ErrorMessage { get; set; }
        public string errorMessage { get; set; }
        public string error_message { get; set; }

    }
}
