namespace Evvotix.Models
{
    /// <summary>
    /// LOItem.Type codes that need their own page template.
    /// </summary>
    public enum LearnOutcomeTypes
    {
        Video = (int)EResorceType.Video
    }
}
