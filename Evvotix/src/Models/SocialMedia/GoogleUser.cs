using Plugin.GoogleClient;

namespace Evvotix.Models.SocialMedia
{
    /// <summary>
    /// The app's copy of the Google account read after a sign-in; Id is the Google account id.
    /// Status is set by the sign-in service and tells whether the sign-in completed.
    /// </summary>
    public class GoogleUser
    {
        public string Id { get; set; }
        public string Email { get; set; }
        public string Name { get; set; }

        public GoogleActionStatus Status { get; set; }
    }
}
