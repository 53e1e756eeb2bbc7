/*
 * Routing effect that resolves to the platform effect registered as
 * "Evvotix.SafeAreaPaddingEffect".
 */
using Xamarin.Forms;

namespace Evvotix.Effects
{
    public class SafeAreaPaddingEffect : RoutingEffect
    {
        public SafeAreaPaddingEffect() : base("Evvotix.SafeAreaPaddingEffect")
        {
        }
    }
}
