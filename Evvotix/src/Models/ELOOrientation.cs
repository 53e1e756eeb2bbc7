namespace Evvotix.Models
{
    /// <summary>
    /// LOItem.Orientation codes: 1 opens the landscape page and 2 the portrait page.
    /// </summary>
    public enum ELOOrientation
    {
        Landscape = 1,
        Portrait = 2
    }
}
