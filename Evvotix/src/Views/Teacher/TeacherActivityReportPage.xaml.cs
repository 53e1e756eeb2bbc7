/*
 * Xamarin.Forms page whose code-behind only loads its XAML layout.
 */
using Xamarin.Forms;

namespace Evvotix.Views.Teacher
{
    public partial class TeacherActivityReportPage : ContentPage
    {
        public TeacherActivityReportPage()
        {
            // Creates the XAML-declared controls; named elements are null before this runs.
            InitializeComponent();
        }
    }
}
