/*
 * The four sides where a tooltip may be placed: top, bottom, left or right.
 */
namespace Evvotix.Effects
{
    public enum TooltipPosition
    {
        Top,
        Bottom,
        Left,
        Right
    }
}
