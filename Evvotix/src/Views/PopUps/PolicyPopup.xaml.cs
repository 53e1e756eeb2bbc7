/*
 * Popup page whose code only builds the layout declared in its compiled XAML.
 */
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.PopUps
{
    [XamlCompilation(XamlCompilationOptions.Compile)]



    public partial class PolicyPopup : PopupPage
    {
        public PolicyPopup()
        {
            InitializeComponent();
        }
    }
}
