/*
 * Xamarin.Forms page code-behind whose constructor only loads its XAML layout.
 */
using Prism.Mvvm;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.Teacher
{
    public partial class TeacherHomePage : ContentPage
    {
        public TeacherHomePage()
        {
            // Without this call, the controls declared in the page's XAML are never created.
            InitializeComponent();
        }
    }
}
