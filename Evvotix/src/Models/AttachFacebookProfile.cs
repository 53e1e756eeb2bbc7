/*
 * Plain data pair holding a user id and a Facebook id.
 */
namespace Evvotix.Models {
	public class AttachFacebookProfile
	{
		public string UserId { get; set; }
		public string FacebookId { get; set; }

		public AttachFacebookProfile()
		{
		}
	}
}
