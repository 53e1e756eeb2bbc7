using Xamarin.Forms;

namespace Evvotix.Effects
{
    /// <summary>
    /// Resolves to "Evvotix.TooltipEffect", not the class name. It has no modifier, so it is
    /// internal.
    /// </summary>
    class ControlTooltipEffect : RoutingEffect
    {
        public ControlTooltipEffect() : base("Evvotix.TooltipEffect")
        {
        }
    }
}
