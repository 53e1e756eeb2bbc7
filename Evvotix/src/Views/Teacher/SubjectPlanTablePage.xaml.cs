/*
 * Content page whose layout comes from XAML compiled at build time.
 */
using Xamarin.Forms.Xaml;
using Xamarin.Forms;

namespace Evvotix.Views.Teacher
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SubjectPlanTablePage : ContentPage
    {
        public SubjectPlanTablePage()
        {
            // Builds the XAML-defined controls; named elements are unset before this call.
            InitializeComponent();
        }
    }
}
