// Stand-in for XamSvg.Abstractions (XamSvg package): the interface a scheme handler implements.
// Plain stand-in: an interface only.
using System.Threading;
using System.Threading.Tasks;

namespace XamSvg.Abstractions
{
    /// <summary>
    /// Loads the SVG text behind a source whose path starts with the handler's scheme.
    /// </summary>
    public interface ISchemeHandler
    {
        /// <summary>The URI prefix the handler serves, e.g. "file://".</summary>
        string Scheme { get; }

        /// <summary>True when the handler must be called through <see cref="LoadAsync"/>.</summary>
        bool IsAsync { get; }

        string Load(ISvgSource svgSource);

        Task<string> LoadAsync(ISvgSource svgSource, CancellationToken cancel);

        /// <summary>
        /// The path part of a scheme string: null when the scheme is not this handler's,
        /// empty when it is but the rest cannot be used.
        /// </summary>
        string GetPath(string schemeString);
    }
}
