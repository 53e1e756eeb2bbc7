/*
 * Code-behind for a Xamarin.Forms page whose layout comes from its XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VerificationMessagePage : ContentPage
    {
        public VerificationMessagePage()
        {
            // Creates the XAML-declared elements, so named controls are null before this call.
            InitializeComponent();
        }
    }
}
