namespace Evvotix.Models
{
    /// <summary>
    /// LOItem.Type codes that decide which page opens a question's explanatory item. Types 0 and 8
    /// are HTML content and 4 is a video, as on the lesson's item list.
    /// </summary>
    public enum EResorceType
    {
        Lesson = 0,
        Video = 4,
        Summary = 8
    }
}
