// Stand-in for XamSvg.Abstractions (XamSvg package): the source handed to a scheme handler.
// Plain stand-in: an interface only.
namespace XamSvg.Abstractions
{
    /// <summary>
    /// Where an SVG comes from, as the handler's GetPath resolved it.
    /// </summary>
    public interface ISvgSource
    {
        string Path { get; }
    }
}
