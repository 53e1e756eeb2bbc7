using Xamarin.Forms;

namespace Evvotix.ViewModels
{
    /// <summary>
    /// The backing fields of the avatar's colour properties.
    /// </summary>
    public partial class AvatarViewModel
    {
        private Color _FrameBackground;
        private Color _FrameBorderColor;
        private Color _ButtonBorderColor;
        private Color _ButtonBackgroundColor;
    }
}
