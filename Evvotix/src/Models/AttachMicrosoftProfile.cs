/*
 * Plain data pair holding a user id and a Microsoft id.
 */
namespace Evvotix.Models {
	public class AttachMicrosoftProfile {
		public string UserId { get; set; }
		public string MicrosoftId { get; set; }

		public AttachMicrosoftProfile() {
		}
	}
}
