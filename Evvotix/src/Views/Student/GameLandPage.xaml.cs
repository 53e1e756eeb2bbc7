/*
 * Code-behind for a XAML page with all content defined in markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.Student
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GameLandPage : ContentPage
    {
        public GameLandPage()
        {
            // Builds the controls declared in the XAML.
            InitializeComponent();
        }
    }
}
