namespace Evvotix.Models.Enums
{
    /// <summary>
    /// Gender codes as stored in the user's profile; 1 is male.
    /// </summary>
    public enum GenderEnum
    {
        Male = 1
    }
}
