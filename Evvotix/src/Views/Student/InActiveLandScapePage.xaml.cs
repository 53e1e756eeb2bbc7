/*
 * Xamarin.Forms page; its constructor just builds the XAML-compiled layout, and this code-behind
 * holds nothing else.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.Student
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InActiveLandScapePage : ContentPage
    {
        public InActiveLandScapePage()
        {
            InitializeComponent ();
        }
    }
}
