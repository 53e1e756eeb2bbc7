// Stand-in for Xamarin.CommunityToolkit.UI.Views.LayoutState.
// Plain stand-in: None (the default) plus the states the app uses.
namespace Xamarin.CommunityToolkit.UI.Views
{
    /// <summary>
    /// The state a layout shows through <see cref="StateLayout"/>.
    /// </summary>
    public enum LayoutState
    {
        None,
        Loading,
        Success,
        Error
    }
}
