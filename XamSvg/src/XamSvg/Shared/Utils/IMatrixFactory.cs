/*
 * Yields new IMatrix instances without callers naming a concrete matrix type.
 */
namespace XamSvg.Shared.Utils
{
    public interface IMatrixFactory
    {
        IMatrix Create();
    }
}
