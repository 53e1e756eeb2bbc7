// Stand-in for Xamarin.CommunityToolkit.Effects.RemoveBorderEffect.
// Plain stand-in: an effect with no platform part; adding it changes nothing.
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.Effects
{
    /// <summary>
    /// Asks the platform to draw an entry, editor or picker without its border.
    /// </summary>
    public class RemoveBorderEffect : RoutingEffect
    {
        public RemoveBorderEffect()
            : base("Xamarin.CommunityToolkit.RemoveBorderEffect")
        {
        }
    }
}
