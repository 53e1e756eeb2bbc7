/*
 * Xamarin.Forms page whose layout comes from compiled XAML, adding no behaviour of its own.
 */
using System.Reactive.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.Teacher
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TeacherAddingSubjectPage : ContentPage
    {
        public TeacherAddingSubjectPage()
        {
            // Builds the XAML-declared controls; they are unset until this runs.
            InitializeComponent();
        }
    }
}
