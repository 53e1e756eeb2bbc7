/*
 * Declares what a media element controller exposes: buffering progress, playback state, duration,
 * position, video size and volume, plus callbacks for the end of playback, failure, opening and
 * completed seeks. MediaElementState lists the six playback states.
 */
using System;

namespace Evvotix.Controls
{

    public interface IMediaElementController
    {
        double BufferingProgress { get; set; }
        MediaElementState CurrentState { get; set; }
        /// <summary>
        /// Nullable, so the duration can be left unset.
        /// </summary>
        TimeSpan? Duration { get; set; }
        TimeSpan Position { get; set; }
        int VideoHeight { get; set; }
        int VideoWidth { get; set; }
        double Volume { get; set; }

        void OnMediaEnded();
        void OnMediaFailed();
        void OnMediaOpened();
        void OnSeekCompleted();
    }

    public enum MediaElementState
    {
        Closed,
        Opening,
        Buffering,
        Playing,
        Paused,
        Stopped
    }
}
