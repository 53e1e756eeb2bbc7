/*
 * Pairs each ring member with a Description naming a colour; the names differ from the members
 * only for Blue, Yellow and Red, so Red, for example, maps to PaleVioletRed.
 */
using System.ComponentModel;

namespace Evvotix.Constant
{
    public enum ColorRingsEnum
    {
        [Description("LightBlue")]
        Blue,
        [Description("LightYellow")]
        Yellow,
        [Description("PaleVioletRed")]
        Red,
        [Description("MediumPurple")]
        MediumPurple,
        [Description("Orange")]
        Orange,
        [Description("Pink")]
        Pink,
        [Description("Brown")]
        Brown,
        [Description("Gray")]
        Gray
    }
}
