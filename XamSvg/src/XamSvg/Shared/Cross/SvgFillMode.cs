/*
 * Lists three sizing modes, Fit, Fill and FitCrop, as plain enum values.
 */
namespace XamSvg.Shared.Cross
{
    public enum SvgFillMode
    {
        Fit,
        Fill,
        FitCrop
    }
}
