/*
 * Code-behind for a Xamarin.Forms page that only loads its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.Teacher
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TeacherCreateClassesFormPage : ContentPage
    {
        public TeacherCreateClassesFormPage()
        {
            // Builds the XAML-declared controls, which stay unset until this call runs.
            InitializeComponent();
        }
    }
}
