// Stand-in for Plugin.GoogleClient (Plugin.GoogleClient.Shared): the signed-in Google user.
// Plain stand-in: the fields the app copies, through JSON, into its own GoogleUser.
namespace Plugin.GoogleClient.Shared
{
    public class GoogleUser
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string Email { get; set; }
    }
}
