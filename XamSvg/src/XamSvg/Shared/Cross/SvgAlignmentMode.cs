/*
 * Flag values for centering on each axis; Center combines both, TopLeft sets neither.
 */
using System;

namespace XamSvg.Shared.Cross
{
    [Flags]
    public enum SvgAlignmentMode
    {
        TopLeft = 0,
        CenterHorizontally = 1,
        CenterVertically = 2,
        Center = CenterHorizontally | CenterVertically
    }
}
