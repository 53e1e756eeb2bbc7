/*
 * Builds the page from its compiled XAML, then sets socialcontanier's visibility from
 * IOSReleaseValidation.CheckVisibleComponent().
 */
using Evvotix.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginFormPage : ContentPage
    {
        public LoginFormPage()
        {
            InitializeComponent();
            // Runs after InitializeComponent, which creates the socialcontanier element from the
            // XAML.
            socialcontanier.IsVisible = IOSReleaseValidation.CheckVisibleComponent();
        }
    }
}
