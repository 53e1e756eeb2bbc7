/*
 * Plain student record: id, name, grade number and name, avatar image, role id and subscription
 * flag; it raises no change notifications.
 */
namespace Evvotix.Models {
	public class StudentUser
	{
		public string StudentId { get; set; }
		public string StudentName { get; set; }
		public int StudentGrade { get; set; }
		public string StudentGradeName { get; set; }
		public string AvatarImage { get; set; }
		public  int RoleId { get; set; }
		public bool Subscribed { get; set; }
		public StudentUser()
		{
		}
	}
}
