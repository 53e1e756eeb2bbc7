// Stand-in for Rg.Plugins.Popup.Animations.ScaleAnimation.
// Plain stand-in: holds the values set in XAML; nothing is animated.
using Rg.Plugins.Popup.Enums;

namespace Rg.Plugins.Popup.Animations
{
    /// <summary>
    /// Describes how a popup scales in and out. The values are kept but not played.
    /// </summary>
    public class ScaleAnimation
    {
        public MoveAnimationOptions PositionIn { get; set; }

        public MoveAnimationOptions PositionOut { get; set; }

        public double ScaleIn { get; set; } = 1;

        public double ScaleOut { get; set; } = 1;

        /// <summary>Duration of the entry, in milliseconds.</summary>
        public uint DurationIn { get; set; }

        /// <summary>Duration of the exit, in milliseconds.</summary>
        public uint DurationOut { get; set; }

        public EasingType EasingIn { get; set; }

        public EasingType EasingOut { get; set; }

        public bool HasBackgroundAnimation { get; set; }
    }
}
