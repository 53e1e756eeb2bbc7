namespace Evvotix.Models.SocialMedia
{
    /// <summary>
    /// The Microsoft account read after a sign-in; Id is the account id the app links and logs in
    /// with.
    /// </summary>
    public class MicrosoftUser
    {
        public string Id { get; set; }
    }
}
