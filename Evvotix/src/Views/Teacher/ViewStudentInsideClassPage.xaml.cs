/*
 * Code-behind for a Xamarin.Forms page whose XAML layout is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.Teacher
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ViewStudentsInsideClassPage : ContentPage
    {
        public ViewStudentsInsideClassPage()
        {
            // Creates the XAML-declared controls, which stay null until this call runs.
            this.InitializeComponent();
        }
    }
}
