/*
 * Code-behind for a Xamarin.Forms page whose XAML is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.Teacher
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClassStudentsPage : ContentPage
    {
        public ClassStudentsPage()
        {
            // Loads the XAML; named controls stay null until this runs.
            InitializeComponent();
        }
    }
}
