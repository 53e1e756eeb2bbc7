/*
 * Contract for a renderer that can be paused and later resumed.
 */
namespace Evvotix.Controls
{
    public interface ICustomWebViewRenderer
    {
        void Pause();
        void Resume();
    }
}
