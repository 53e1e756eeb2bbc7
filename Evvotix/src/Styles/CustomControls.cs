namespace Evvotix.Styles
{
    /// <summary>
    /// What the form pages merge into their own resources for the app's controls (input, picker
    /// and button sizes, the error label style): the entries of Styles.
    /// </summary>
    public class CustomControls : Styles
    {
    }
}
