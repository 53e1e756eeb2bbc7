/*
 * Code-behind with no logic of its own. The constructor loads the page's XAML, which is compiled
 * ahead of time by XamlCompilation.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.Report
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StudentProgressTimelinePage : ContentPage
    {
        public StudentProgressTimelinePage()
        {
            InitializeComponent();
        }
    }
}
