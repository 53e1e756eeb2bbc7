// Stand-in for Rg.Plugins.Popup.Enums.EasingType.
// Plain stand-in: only the values the app's XAML sets.
namespace Rg.Plugins.Popup.Enums
{
    /// <summary>
    /// Easing curve named by a popup animation.
    /// </summary>
    public enum EasingType
    {
        SinIn,
        SinOut
    }
}
