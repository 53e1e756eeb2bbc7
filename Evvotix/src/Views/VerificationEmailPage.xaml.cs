/*
 * Code-behind for a Xamarin.Forms page whose layout comes from compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VerificationEmailPage : ContentPage
    {
        public VerificationEmailPage()
        {
            // Builds the controls declared in XAML.
            InitializeComponent();
        }
    }
}
