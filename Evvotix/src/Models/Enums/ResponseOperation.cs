namespace Evvotix.Models.Enums
{
    /// <summary>
    /// The outcome a reply's Error.ErrorCode reports; 0 means the call succeeded.
    /// </summary>
    public enum ResponseOperation
    {
        Success = 0
    }
}
