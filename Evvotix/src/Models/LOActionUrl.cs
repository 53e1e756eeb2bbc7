namespace Evvotix.Models
{
    /// <summary>
    /// Result codes an item reports when it is finished with. A page's HTML reports its code through
    /// the URL it navigates to; a video has no such URL, so watching it reports VideoPreview, which
    /// counts as fully done (code 4 is 100 percent, see LOItem.UpdateStudentPoints).
    /// </summary>
    public enum LOActionUrl
    {
        VideoPreview = 4
    }
}
