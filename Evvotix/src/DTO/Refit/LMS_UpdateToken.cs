namespace Evvotix.DTO.Refit
{
    /// <summary>
    /// Stores the device's push notification token for the user.
    /// </summary>
    public class LMS_UpdateToken
    {
        public string UserId { get; set; }
        public string Token { get; set; }
    }
}
