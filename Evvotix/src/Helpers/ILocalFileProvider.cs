/*
 * Contract for asynchronously writing a stream to disk under a file name, returning a string.
 */
using System.IO;
using System.Threading.Tasks;

namespace Evvotix.Helpers
{
    public interface ILocalFileProvider
    {
        Task<string> SaveFileToDisk(Stream stream, string fileName);
    }
}
