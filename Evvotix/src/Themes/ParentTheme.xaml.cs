/*
 * Resource dictionary filled from its XAML markup when an instance is constructed.
 */
namespace Evvotix.Themes
{
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    public partial class ParentTheme : ResourceDictionary
    {
        public ParentTheme()
        {
            this.InitializeComponent();
        }
    }
}
