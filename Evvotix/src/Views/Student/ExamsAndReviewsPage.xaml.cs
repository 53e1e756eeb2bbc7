/*
 * Content page whose XAML is compiled at build time; its constructor only loads that markup
 * through InitializeComponent.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.Student
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ExamsAndReviewsPage : ContentPage
    {
        public ExamsAndReviewsPage()
        {
            InitializeComponent();
        }
    }
}
