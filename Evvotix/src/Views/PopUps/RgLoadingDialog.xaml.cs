/*
 * A popup page with no logic of its own, whose content comes entirely from its XAML, compiled at
 * build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Pages;

namespace Evvotix.Views.PopUps
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RgLoadingDialog : PopupPage
    {
        public RgLoadingDialog()
        {
            // Builds the controls declared in the XAML; without this call the popup would be
            // empty.
            InitializeComponent();
        }
    }
}
