/*
 * Code-behind for a Xamarin.Forms page whose layout comes from compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectDebugReleasePage : ContentPage
    {
        public SelectDebugReleasePage()
        {
            // Builds the XAML-defined content; anything touching named elements must follow this
            // call.
            this.InitializeComponent();
        }
    }
}
