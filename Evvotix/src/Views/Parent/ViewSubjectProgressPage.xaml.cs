/*
 * Defines a Xamarin.Forms page whose layout comes entirely from its compiled XAML.
 */
namespace Evvotix.Views.Parent {
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class ViewSubjectProgressPage : global::Xamarin.Forms.ContentPage {
        
        public ViewSubjectProgressPage() {
            // Builds the XAML controls; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
