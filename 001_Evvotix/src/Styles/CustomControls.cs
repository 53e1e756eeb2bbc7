using Xamarin.Forms;

namespace Evvotix.Styles
{
    /// <summary>
    /// The dictionary the form pages merge for their control sizes. The sizes it held
    /// (customeinput_*, picker_*, customeimagebutton_*, roundraw_*) are in the application's
    /// resources (Styles.xaml), so the merged copy adds nothing of its own.
    /// </summary>
    public class CustomControls : ResourceDictionary
    {
    }
}
