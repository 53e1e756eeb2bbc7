using Xamarin.Forms;

namespace Evvotix.Controls
{
    /// <summary>
    /// A grey placeholder block shown while a list loads. It is a BoxView, so pages set its
    /// BackgroundColor, CornerRadius and size directly.
    /// </summary>
    public class SkeletonView : BoxView
    {
    }
}
