/*
 * Pairs a user id with a notification token for an update, and reads back an error code and
 * message.
 */
namespace Evvotix.DTO
{
    public class UpdateNotificationResponseDTO
    {
        public int ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
    }

    public class UpdateNotificationDTO
    {
        public string UserId { get; set; }
        public string Token { get; set; }
    }
}
