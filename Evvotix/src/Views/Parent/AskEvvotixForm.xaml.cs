/*
 * Code-behind for a Xamarin.Forms page whose layout is defined in compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.Parent
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AskEvvotixForm : ContentPage
    {
        public AskEvvotixForm()
        {
            // Builds the XAML-declared controls, so named elements exist only after this call.
            InitializeComponent();
        }
    }
}
