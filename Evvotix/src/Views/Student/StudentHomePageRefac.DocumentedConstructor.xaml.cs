/*
 * Code-behind for a Xamarin.Forms page; its constructor just builds the XAML-compiled layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.Student
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StudentHomePageRefac : ContentPage
    {
        public StudentHomePageRefac()
        {
            // Named XAML elements stay null until this call creates them.
            InitializeComponent();
        }
    }
}
