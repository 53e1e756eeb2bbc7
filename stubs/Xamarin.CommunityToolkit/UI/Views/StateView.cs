// Stand-in for Xamarin.CommunityToolkit.UI.Views.StateView.
// Real work is done by StateLayout; this view only names the state it belongs to.
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.UI.Views
{
    /// <summary>
    /// Content that <see cref="StateLayout"/> shows in a layout while the layout's current
    /// state equals <see cref="StateKey"/>.
    /// </summary>
    public class StateView : ContentView
    {
        public static readonly BindableProperty StateKeyProperty =
            BindableProperty.Create(nameof(StateKey), typeof(LayoutState), typeof(StateView), LayoutState.None);

        public LayoutState StateKey
        {
            get => (LayoutState)GetValue(StateKeyProperty);
            set => SetValue(StateKeyProperty, value);
        }
    }
}
