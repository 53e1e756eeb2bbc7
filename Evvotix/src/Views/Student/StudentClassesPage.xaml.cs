/*
 * Code-behind for a Xamarin.Forms page whose layout is compiled from XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.Student
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StudentClassesPage : ContentPage
    {
        public StudentClassesPage()
        {
            // Builds the XAML controls, which are unavailable before this call.
            InitializeComponent();
        }
    }
}
