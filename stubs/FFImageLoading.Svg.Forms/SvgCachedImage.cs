// Stands in for FFImageLoading.Svg.Forms.SvgCachedImage. Plain stand-in: a CachedImage whose
// Source may name an .svg file; the SVG is not drawn.
using FFImageLoading.Forms;

namespace FFImageLoading.Svg.Forms
{
    public class SvgCachedImage : CachedImage
    {
    }
}
