/*
 * Plain data pair holding a user id and a Google id.
 */
namespace Evvotix.Models {
	public class AttachGoogleProfile
	{
		public string UserId { get; set; }
		public string GoogleId { get; set; }
		public AttachGoogleProfile()
		{
		}
	}
}
