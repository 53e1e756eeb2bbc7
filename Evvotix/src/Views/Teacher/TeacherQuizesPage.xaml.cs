/*
 * Code-behind for a Xamarin.Forms page whose XAML layout is compiled at build time.
 */
namespace Evvotix.Views.Teacher {
    using Xamarin.Forms;

    [Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class TeacherQuizesPage : Xamarin.Forms.ContentPage {
        
        public TeacherQuizesPage() {
            // Builds the page's XAML-defined elements; named elements are unset until this runs.
            this.InitializeComponent();
        }
    }
}
