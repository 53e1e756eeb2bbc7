/*
 * Resource dictionary whose entries come from its paired XAML, loaded on construction.
 */
namespace Evvotix.Themes
{
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    public partial class DefaultLightTheme : ResourceDictionary
    {
        public DefaultLightTheme()
        {
            this.InitializeComponent();
        }
    }
}
