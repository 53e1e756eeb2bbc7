/*
 * Code-behind for a Xamarin.Forms content page whose XAML layout is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.Teacher
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ViewStudentDetailsInsideClassPage : ContentPage
    {
        public ViewStudentDetailsInsideClassPage()
        {
            // Builds the page's XAML-declared elements; without it, the page stays empty.
            InitializeComponent();
        }
    }
}
