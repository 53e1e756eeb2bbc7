namespace Evvotix.Models
{
    /// <summary>
    /// The quiz screen's names for the LOItem.Status codes of LOStatus.
    /// </summary>
    public enum ELOActivityStatus
    {
        Inprogress = (int)LOStatus.InProgress,
        Completed = (int)LOStatus.Done
    }
}
