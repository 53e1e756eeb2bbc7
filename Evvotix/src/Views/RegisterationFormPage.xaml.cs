/*
 * Builds the registration form page, then shows or hides its social container by a helper's
 * release check.
 */
using Evvotix.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegisterationFormPage : ContentPage
    {
        public RegisterationFormPage()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which loads the XAML that fills the socialcontanier
            // field.
            socialcontanier.IsVisible = IOSReleaseValidation.CheckVisibleComponent();
        }

    }
}
