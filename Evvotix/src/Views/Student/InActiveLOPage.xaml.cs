/*
 * Xamarin.Forms page whose constructor only loads its XAML-compiled layout, with no other
 * code-behind logic.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.Student
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InActiveLOPage : ContentPage
    {
        public InActiveLOPage()
        {
            InitializeComponent ();
        }
    }
}
