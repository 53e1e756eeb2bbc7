namespace Evvotix.Models
{
    /// <summary>
    /// LOItem.Type codes the quiz checks before opening an explanatory item: a message has no page
    /// of its own, and a video opens the video page.
    /// </summary>
    public enum ELOTypes
    {
        Video = (int)EResorceType.Video,
        Message = (int)EResorceType.Summary
    }
}
