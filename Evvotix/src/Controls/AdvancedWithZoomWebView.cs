namespace Evvotix.Controls
{
    /// <summary>
    /// The AdvancedWebView for exercise pages that let the user zoom; zooming is left to the
    /// platform renderer.
    /// </summary>
    public class AdvancedWithZoomWebView : AdvancedWebView
    {
    }
}
