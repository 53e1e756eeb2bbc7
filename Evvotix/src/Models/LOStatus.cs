namespace Evvotix.Models
{
    /// <summary>
    /// A learning object's status as kept in LOItem.Status. Opening an item marks it in progress
    /// unless it is already done.
    /// </summary>
    public enum LOStatus
    {
        InProgress = 1,
        Done = 2
    }
}
