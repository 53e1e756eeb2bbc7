/*
 * Xamarin.Forms page code-behind whose constructor loads the XAML layout, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.AppLink
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ExamsAndReviews : ContentPage
    {
        public ExamsAndReviews()
        {
            InitializeComponent();
        }
    }
}
