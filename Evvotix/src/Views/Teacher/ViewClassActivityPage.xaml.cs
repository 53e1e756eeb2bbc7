/*
 * Code-behind for a Xamarin.Forms page whose layout comes from compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.Teacher
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ViewClassActivityPage : ContentPage
    {
        public ViewClassActivityPage()
        {
            // Builds the XAML-declared controls; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
