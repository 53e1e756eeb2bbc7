/*
 * Contract that asynchronously turns a video id URL string into a YouTube URL string.
 */
using System.Threading.Tasks;

namespace Evvotix.Networking
{
    public interface IYouTubeHttpService
    {
        Task<string> GetYouTubeUrl(string videoIdUrl);
    }

}
