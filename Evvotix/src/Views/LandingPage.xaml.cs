/*
 * Code-behind for a Xamarin.Forms page whose layout comes from compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LandingPage : global::Xamarin.Forms.ContentPage {

        public LandingPage() {
            // Builds the controls declared in XAML; without it the page stays blank.
            this.InitializeComponent();
        }
    }
}
