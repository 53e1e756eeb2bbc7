/*
 * Code-behind for a Xamarin.Forms page whose layout is defined in XAML compiled at build time.
 */
using Evvotix.ViewModels.Parent;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.Parent
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SubjectAddationPage : ContentPage
    {
        public SubjectAddationPage()
        {
            // Builds the controls declared in XAML; without this call the page shows nothing.
            InitializeComponent();
        }
    }
}
