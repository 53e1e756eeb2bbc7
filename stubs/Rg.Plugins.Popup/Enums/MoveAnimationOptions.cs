// Stand-in for Rg.Plugins.Popup.Enums.MoveAnimationOptions.
// Plain stand-in: only the value the app's XAML sets.
namespace Rg.Plugins.Popup.Enums
{
    /// <summary>
    /// Where a popup enters from or leaves to.
    /// </summary>
    public enum MoveAnimationOptions
    {
        Center
    }
}
