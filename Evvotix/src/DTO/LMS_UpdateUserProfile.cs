/*
 * Request body that updates one profile field for a user id, given as field name, value and type
 * strings; updatedFields has only an empty constructor.
 */
namespace Evvotix.DTO
{
    public class LMS_UpdateUserProfile
    {
        public string userId { get; set; }

        public string field { get; set; }

        public string value { get; set; }

        public string type { get; set; }
    }
    public class updatedFields
    {
        public updatedFields()
        {
        }
    }
}
