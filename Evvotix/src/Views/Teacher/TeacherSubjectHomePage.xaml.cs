/*
 * A Xamarin.Forms page whose constructor only builds its XAML-defined layout.
 */
using Xamarin.Forms;

namespace Evvotix.Views.Teacher {
    public partial class TeacherSubjectHomePage : ContentPage {
        public TeacherSubjectHomePage () {
            InitializeComponent ();
        }
    }
}
