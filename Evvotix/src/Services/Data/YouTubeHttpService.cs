using System.Threading.Tasks;
using Evvotix.Networking;

namespace Evvotix.Services.Data
{
    /// <summary>
    /// Finds the playable address of a YouTube video. YouTube cannot be reached from here, so no
    /// video is ever found: the answer is null, meaning "no playable URL". Videos play from the
    /// LO's own file or the landing item's URL instead.
    /// </summary>
    public class YouTubeHttpService : IYouTubeHttpService
    {
        public YouTubeHttpService()
        {
        }

        public Task<string> GetYouTubeUrl(string videoIdUrl)
        {
            return Task.FromResult<string>(null);
        }
    }
}
