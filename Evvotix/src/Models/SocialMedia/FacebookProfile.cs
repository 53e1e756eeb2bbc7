using Newtonsoft.Json;
using Plugin.FacebookClient;

namespace Evvotix.Models.SocialMedia
{
    /// <summary>
    /// The Facebook user data read after a sign-in; Id comes from the "id" field of the returned
    /// JSON. Status is set by the sign-in service and tells whether the sign-in completed.
    /// </summary>
    public class FacebookProfile
    {
        public string Id { get; set; }
        public string Email { get; set; }
        [JsonProperty("first_name")]
        public string FirstName { get; set; }
        [JsonProperty("last_name")]
        public string LastName { get; set; }

        public FacebookActionStatus Status { get; set; }
    }
}
