/*
 * Code-behind for a Xamarin.Forms page whose layout comes from compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.Teacher
{


    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CreateClassPage : ContentPage
    {
        public CreateClassPage()
        {
            // Builds the XAML-declared controls onto this page.
            InitializeComponent();
        }
    }
}
